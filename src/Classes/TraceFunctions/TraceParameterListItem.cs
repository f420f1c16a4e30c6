/*
 * Base for trace parameter nodes. It shows a check box and stores the constructor's check state
 * both as the live Checked flag and as CheckedOriginal. The color follows from the two flags, and
 * Uncheck clears both so the node no longer counts as originally checked.
 */
using System.Drawing;
using ElveBex.Classes.Functions;

namespace ElveBex.Classes.TraceFunctions
{
    public abstract class TraceParameterListItem : ParameterListItem
    {
        public bool CheckedOriginal { get; protected set; }

        /// <summary>
        /// IsValid defaults to IsValidData, which is true here; subclasses can override either one.
        /// </summary>
        public override bool IsValid => IsValidData;
        public virtual bool IsValidData => true;

        //#########################################
        //# Constructor TraceParameterListItem
        //#########################################

        protected TraceParameterListItem(bool isChecked, ushort identifier, string keyword, string translation, byte[] data, string value, string options) : base(identifier, keyword, translation, data, value, options)
        {
            ShowCheckBox = true;

            CheckedOriginal = isChecked;
            Checked = isChecked;
        }

        //#########################################
        //# Public members TraceParameterListItem
        //#########################################

        public override void UpdateForeColor()
        {
            // The original check state takes precedence: a node checked at construction keeps its
            // original color even after Checked turns false, until Uncheck clears CheckedOriginal.
            SetForeColor(CheckedOriginal ? GetOriginalForeColor() : Checked ? GetCheckedForeColor() : Constants.FunctionParameterDefault);
        }

        //#########################################
        //# Protected members TraceParameterListItem
        //#########################################

        protected virtual Color GetOriginalForeColor()
        {
            return Constants.FunctionParameterOriginal;
        }

        protected virtual Color GetCheckedForeColor()
        {
            return Constants.FunctionParameterOther;
        }

        //#########################################
        //# Public members TraceParameterListItem
        //#########################################

        public void Uncheck()
        {
            // An already unchecked node keeps its CheckedOriginal value and its color.
            if (!Checked)
            {
                return;
            }

            Checked = false;
            CheckedOriginal = false;

            UpdateForeColor();
        }
    }
}
