using System.Drawing;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// A value of a trace that matches no parameter of the module, marked with the trace that holds it.
    /// </summary>
    public class DifferenceParameterListItemCustom : DifferenceParameterListItem
    {
        /// <summary>
        /// The checked state of the trace item goes to Checked2 when second is set, else to Checked1.
        /// </summary>
        public DifferenceParameterListItemCustom(TraceParameterListItemCustom traceParameterListItemCustom, bool second)
            : base(!second && traceParameterListItemCustom.Checked, second && traceParameterListItemCustom.Checked, traceParameterListItemCustom.Identifier, traceParameterListItemCustom.Keyword,
                  traceParameterListItemCustom.Translation, traceParameterListItemCustom.Data, traceParameterListItemCustom.Value, traceParameterListItemCustom.Options)
        {
            ToolTipText = traceParameterListItemCustom.ToolTipText;
        }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Italic;
        }
    }
}
