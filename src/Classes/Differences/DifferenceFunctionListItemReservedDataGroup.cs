using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// Group entry for reserved data; all behaviour comes from DifferenceFunctionListItemGroup.
    /// </summary>
    public class DifferenceFunctionListItemReservedDataGroup : DifferenceFunctionListItemGroup
    {
        public DifferenceFunctionListItemReservedDataGroup(TraceFunctionListItemReservedDataGroup traceFunctionListItemReservedDataGroup) : base(traceFunctionListItemReservedDataGroup)
        {
        }
    }
}
