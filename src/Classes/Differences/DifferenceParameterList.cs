/*
 * List of difference parameter items for one comparison, filled from trace parameter items through
 * the Add overload and queried on the items' two check flags.
 */
namespace ElveBex.Classes.Differences {
    using System.Collections.Generic;
    using System.Linq;
    using ElveBex.Classes.TraceFunctions;
    
    public class DifferenceParameterList : List<DifferenceParameterListItem> {
        /// <summary>
        /// Counts only parameter and unresolved items; checked custom and unoccupied items are
        /// ignored. An empty list gives false.
        /// </summary>
        public bool ContainsChecked {
            get {
                return this.Any(item => (((item.Checked1 || item.Checked2) 
                                && ((item is DifferenceParameterListItemParameter) || (item is DifferenceParameterListItemUnresolved)))));
            }
        }
        
        /// <summary>
        /// True when an item is checked on exactly one side: Checked1 true with Checked2 false
        /// counts, but both true or both false does not. An empty list gives false.
        /// </summary>
        public bool ContainsDifferences {
            get {
                return this.Any(item => (item.Checked1 ^ item.Checked2));
            }
        }
        
        /// <summary>
        /// Same kind mapping as DifferenceFunctionListItem.AddNode; an item of any other kind is
        /// skipped without error.
        /// </summary>
        public void Add(TraceParameterListItem traceParameterListItem, bool second) {
            if ((traceParameterListItem is TraceParameterListItemParameter)) {
                this.Add(new DifferenceParameterListItemParameter(((TraceParameterListItemParameter)(traceParameterListItem)), second));
            }
            else {
                if ((traceParameterListItem is TraceParameterListItemCustom)) {
                    this.Add(new DifferenceParameterListItemCustom(((TraceParameterListItemCustom)(traceParameterListItem)), second));
                }
                else {
                    if ((traceParameterListItem is TraceParameterListItemUnoccupied)) {
                        this.Add(new DifferenceParameterListItemUnoccupied(((TraceParameterListItemUnoccupied)(traceParameterListItem)), second));
                    }
                    else {
                        if ((traceParameterListItem is TraceParameterListItemUnresolved)) {
                            this.Add(new DifferenceParameterListItemUnresolved(((TraceParameterListItemUnresolved)(traceParameterListItem)), second));
                        }
                    }
                }
            }
        }
    }
}
