using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// Group entry for coding data; all behaviour comes from DifferenceFunctionListItemGroup.
    /// </summary>
    public class DifferenceFunctionListItemCodingDataGroup : DifferenceFunctionListItemGroup
    {
        public DifferenceFunctionListItemCodingDataGroup(TraceFunctionListItemCodingDataGroup traceFunctionListItemCodingDataGroup) : base(traceFunctionListItemCodingDataGroup)
        {
        }
    }
}
