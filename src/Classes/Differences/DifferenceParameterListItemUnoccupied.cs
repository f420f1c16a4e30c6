using System.Drawing;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// A value of an unused slot, marked with the trace that holds it.
    /// </summary>
    public class DifferenceParameterListItemUnoccupied : DifferenceParameterListItem
    {
        /// <summary>
        /// The checked state of the trace item goes to Checked2 when second is set, else to Checked1.
        /// </summary>
        public DifferenceParameterListItemUnoccupied(TraceParameterListItemUnoccupied traceParameterListItemUnoccupied, bool second)
            : base(!second && traceParameterListItemUnoccupied.Checked, second && traceParameterListItemUnoccupied.Checked, traceParameterListItemUnoccupied.Identifier, traceParameterListItemUnoccupied.Keyword,
                  traceParameterListItemUnoccupied.Translation, traceParameterListItemUnoccupied.Data, traceParameterListItemUnoccupied.Value, traceParameterListItemUnoccupied.Options)
        {
            ToolTipText = traceParameterListItemUnoccupied.ToolTipText;
        }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Italic;
        }
    }
}
