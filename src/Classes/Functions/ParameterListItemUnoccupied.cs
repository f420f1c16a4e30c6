/*
 * Placeholder parameter item carrying only raw data, labelled as an initial value and drawn in
 * italics.
 */
using System.Drawing;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Functions {

    public class ParameterListItemUnoccupied : ParameterListItem {

        /// <summary>
        /// Uses identifier 0 and no value or options; the tooltip follows the parameter layout,
        /// with a blank line before data rows when there are several.
        /// </summary>
        public ParameterListItemUnoccupied(byte[] data) : base(0, string.Format("<{0}>", "Initwert".ToLowerInvariant()), string.Format("<{0}>", "Initvalue".ToLowerInvariant()), data, null, null) {
            var dataRows = new DataRows(Data);
            ToolTipText = string.Format("{0}{1}Data: {2}{2}{3}", ToolTipTrim.ToString(Text), System.Environment.NewLine, dataRows.Count > 1 ? System.Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows));
        }

        protected override FontStyle GetNodeFontStyle() {
            return FontStyle.Italic;
        }
    }

}
