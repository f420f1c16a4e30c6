/*
 * Builds a mask-based trace item with fixed placeholder texts: the keyword "<UNGELÖST>",
 * upper-cased from "Ungelöst", and the translation "<UNRESOLVED>". It stores the given bytes as a
 * single custom parameter child and draws in bold italic with the unresolved-parameter color.
 */
using System.Drawing;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceFunctionListItemUnknown : TraceFunctionListItemMask
    {
        public TraceFunctionListItemUnknown(bool isChecked, uint block, uint address, ushort length, byte[] mask, byte[] bytes)
            : base(isChecked, block, address, length, mask, 0, $@"<{"Ungelöst".ToUpperInvariant()}>", $@"<{"UNRESOLVED"}>")
        {
            Nodes.Add(new TraceParameterListItemCustom(bytes, null));
        }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Bold | FontStyle.Italic;
        }

        protected override Color GetOriginalForeColor()
        {
            return Constants.FunctionParameterUnresolved;
        }
    }
}
