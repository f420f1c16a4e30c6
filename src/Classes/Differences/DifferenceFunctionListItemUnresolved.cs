using System.Drawing;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// A function keyword of a trace that the module does not know; it has no address, length or
    /// mask.
    /// </summary>
    public class DifferenceFunctionListItemUnresolved : DifferenceFunctionListItem
    {
        public DifferenceFunctionListItemUnresolved(TraceFunctionListItemUnresolved traceFunctionListItemUnresolved, bool second)
            : base(0, 0, 0, 0, traceFunctionListItemUnresolved.Keyword, traceFunctionListItemUnresolved.Translation)
        {
            ToolTipText = traceFunctionListItemUnresolved.ToolTipText;

            foreach (TraceParameterListItem traceParameterListItem in traceFunctionListItemUnresolved.Nodes)
            {
                AddNode(traceParameterListItem, second);
            }
        }

        /// <summary>
        /// Takes the parameters merged from the same unresolved function of both traces.
        /// </summary>
        public DifferenceFunctionListItemUnresolved(TraceFunctionListItemUnresolved traceFunctionListItemUnresolved, DifferenceParameterList differenceParameterList)
            : base(0, 0, 0, 0, traceFunctionListItemUnresolved.Keyword, traceFunctionListItemUnresolved.Translation)
        {
            ToolTipText = traceFunctionListItemUnresolved.ToolTipText;

            foreach (DifferenceParameterListItem differenceParameterListItem in differenceParameterList)
            {
                Nodes.Add(differenceParameterListItem);
            }
        }

        protected override Color GetOriginalForeColor()
        {
            return Constants.FunctionParameterUnresolved;
        }
    }
}
