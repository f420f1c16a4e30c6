/*
 * Base for entries in the trace function list. It keeps the check state given at construction in
 * CheckedOriginal next to the live Checked flag, and derives its change and content flags by
 * scanning its parameter nodes. Subclasses build the nodes and use the byte-array Equals to decide
 * which parameter matches traced data.
 */
using System.Linq;
using ElveBex.Classes.Functions;

namespace ElveBex.Classes.TraceFunctions
{
    public abstract class TraceFunctionListItem : FunctionListItem
    {
        public bool CheckedOriginal { get; }
        public bool ContainsChecked => Nodes.Cast<TraceParameterListItem>().Any(item => item.Checked);
        public bool ContainsCheckedOriginal => Nodes.Cast<TraceParameterListItem>().Any(item => item.CheckedOriginal);
        public bool ContainsNew => Nodes.Cast<TraceParameterListItem>().Any(item => item is TraceParameterListItemNewNettodata);

        /// <summary>
        /// True when the entry's own check state has moved, when any node's check state has moved,
        /// or when any node is a TraceParameterListItemNewNettodata, which counts as a change by
        /// itself.
        /// </summary>
        public bool IsChanged => Checked != CheckedOriginal || Nodes.Cast<TraceParameterListItem>().Any(item => item.Checked != item.CheckedOriginal || item is TraceParameterListItemNewNettodata);

        //#########################################
        //# Constructor TraceFunctionListItem
        //#########################################

        protected TraceFunctionListItem(bool isChecked, uint block, uint address, ushort length, ushort identifier, string keyword, string translation) : base(block, address, length, identifier, keyword, translation)
        {
            ShowCheckBox = true;

            CheckedOriginal = isChecked;
            Checked = isChecked;
        }

        //#########################################
        //# Protected members TraceFunctionListItem
        //#########################################

        protected bool Equals(byte[] data1, byte[] data2)
        {
            // Compares content byte by byte; a null on either side or a length difference gives
            // false, so two null arrays are unequal.
            if (data1 == null || data2 == null || data1.Length != data2.Length)
            {
                return false;
            }

            for (int i = 0; i < data1.Length; i++)
            {
                if (data1[i] != data2[i])
                {
                    return false;
                }
            }

            return true;
        }

        //#########################################
        //# Public members TraceFunctionListItem
        //#########################################

        public override void UpdateForeColor()
        {
            // Unchecked entries always take the default color; checked ones take the color the
            // subclass returns.
            SetForeColor(Checked ? GetOriginalForeColor() : Constants.FunctionParameterDefault);
        }
    }
}
