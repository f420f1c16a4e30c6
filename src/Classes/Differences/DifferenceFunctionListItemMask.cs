/*
 * Builds a difference entry for an item with a mask, copying its block, address, length,
 * identifier, keyword, translation, mask and tooltip from the trace item. One constructor takes
 * the parameters of a single trace, and the other takes a parameter list already merged from both
 * traces.
 */
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// A difference entry with a mask, built either from the item of one trace or from an item
    /// together with the parameters merged from both traces.
    /// </summary>
    public abstract class DifferenceFunctionListItemMask : DifferenceFunctionListItem
    {
        /// <summary>
        /// For each parameter of the trace item, second goes to AddNode to mark which trace holds
        /// it.
        /// </summary>
        protected DifferenceFunctionListItemMask(TraceFunctionListItemMask traceFunctionListItemMask, bool second)
            : base(traceFunctionListItemMask.Block, traceFunctionListItemMask.Address, traceFunctionListItemMask.Length, traceFunctionListItemMask.Identifier, traceFunctionListItemMask.Keyword, traceFunctionListItemMask.Translation)
        {
            Mask = traceFunctionListItemMask.Mask;
            ToolTipText = traceFunctionListItemMask.ToolTipText;

            foreach (TraceParameterListItem traceParameterListItem in traceFunctionListItemMask.Nodes)
            {
                AddNode(traceParameterListItem, second);
            }
        }

        protected DifferenceFunctionListItemMask(TraceFunctionListItemMask traceFunctionListItemMask, DifferenceParameterList differenceParameterList)
            : base(traceFunctionListItemMask.Block, traceFunctionListItemMask.Address, traceFunctionListItemMask.Length, traceFunctionListItemMask.Identifier, traceFunctionListItemMask.Keyword, traceFunctionListItemMask.Translation)
        {
            Mask = traceFunctionListItemMask.Mask;
            ToolTipText = traceFunctionListItemMask.ToolTipText;

            foreach (DifferenceParameterListItem differenceParameterListItem in differenceParameterList)
            {
                // The merged items are added unchanged, so the Checked1 and Checked2 states set
                // while merging both traces are kept.
                Nodes.Add(differenceParameterListItem);
            }
        }

        public byte[] Mask { get; }
    }
}
