using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// A parameter defined in the module, marked with the trace that holds it.
    /// </summary>
    public class DifferenceParameterListItemParameter : DifferenceParameterListItem
    {
        /// <summary>
        /// The checked state of the trace item goes to Checked2 when second is set, else to Checked1.
        /// </summary>
        public DifferenceParameterListItemParameter(TraceParameterListItemParameter traceParameterListItemParameter, bool second)
            : base(!second && traceParameterListItemParameter.Checked, second && traceParameterListItemParameter.Checked, traceParameterListItemParameter.Identifier, traceParameterListItemParameter.Keyword,
                  traceParameterListItemParameter.Translation, traceParameterListItemParameter.Data, traceParameterListItemParameter.Value, traceParameterListItemParameter.Options)
        {
            ToolTipText = traceParameterListItemParameter.ToolTipText;
        }
    }
}
