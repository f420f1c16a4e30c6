/*
 * Base for a function node in a difference tree built from trace data. Its children are difference
 * parameter items converted from trace parameter items, with the second flag passed on to each.
 * Check boxes are hidden and the node keeps its original colour. ContainsChecked1 and
 * ContainsChecked2 report whether any child has the matching flag set.
 */
namespace ElveBex.Classes.Differences {
    using System.Linq;
    using ElveBex.Classes.TraceFunctions;
    
    public abstract class DifferenceFunctionListItem : TraceFunctionListItem {
        protected DifferenceFunctionListItem(uint block, uint address, ushort length, ushort identifier, string keyword, string translation) : 
                base(false, block, address, length, identifier, keyword, translation) {
            this.ShowCheckBox = false;
        }
        
        /// <summary>
        /// Maps each trace parameter kind to its difference counterpart; an item of any other kind
        /// is silently not added.
        /// </summary>
        protected void AddNode(TraceParameterListItem traceParameterListItem, bool second) {
            if ((traceParameterListItem is TraceParameterListItemParameter)) {
                this.Nodes.Add(new DifferenceParameterListItemParameter(((TraceParameterListItemParameter)(traceParameterListItem)), second));
            }
            else {
                if ((traceParameterListItem is TraceParameterListItemCustom)) {
                    this.Nodes.Add(new DifferenceParameterListItemCustom(((TraceParameterListItemCustom)(traceParameterListItem)), second));
                }
                else {
                    if ((traceParameterListItem is TraceParameterListItemUnoccupied)) {
                        this.Nodes.Add(new DifferenceParameterListItemUnoccupied(((TraceParameterListItemUnoccupied)(traceParameterListItem)), second));
                    }
                    else {
                        if ((traceParameterListItem is TraceParameterListItemUnresolved)) {
                            this.Nodes.Add(new DifferenceParameterListItemUnresolved(((TraceParameterListItemUnresolved)(traceParameterListItem)), second));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Ignores the check states: a function node keeps its original colour, unlike parameter
        /// items, whose colour follows Checked1 and Checked2.
        /// </summary>
        public override void UpdateForeColor() {
            this.SetForeColor(this.GetOriginalForeColor());
        }
        
        /// <summary>
        /// Every child node must be a DifferenceParameterListItem or the cast throws; with no
        /// children the result is false.
        /// </summary>
        public bool ContainsChecked1 {
            get {
                return this.Nodes.Cast<DifferenceParameterListItem>().Any(item => item.Checked1);
            }
        }
        
        public bool ContainsChecked2 {
            get {
                return this.Nodes.Cast<DifferenceParameterListItem>().Any(item => item.Checked2);
            }
        }
    }
}
