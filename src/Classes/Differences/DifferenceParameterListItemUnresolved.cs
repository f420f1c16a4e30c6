using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// A parameter keyword of a trace that the module does not know, marked with the trace that holds it.
    /// </summary>
    public class DifferenceParameterListItemUnresolved : DifferenceParameterListItem
    {
        /// <summary>
        /// The checked state of the trace item goes to Checked2 when second is set, else to Checked1.
        /// </summary>
        public DifferenceParameterListItemUnresolved(TraceParameterListItemUnresolved traceParameterListItemUnresolved, bool second)
            : base(!second && traceParameterListItemUnresolved.Checked, second && traceParameterListItemUnresolved.Checked, traceParameterListItemUnresolved.Identifier, traceParameterListItemUnresolved.Keyword,
                  traceParameterListItemUnresolved.Translation, traceParameterListItemUnresolved.Data, traceParameterListItemUnresolved.Value, traceParameterListItemUnresolved.Options)
        {
            ToolTipText = traceParameterListItemUnresolved.ToolTipText;
        }
    }
}
