using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// Group entry for manufacturer data; all behaviour comes from DifferenceFunctionListItemGroup.
    /// </summary>
    public class DifferenceFunctionListItemManufacturerDataGroup : DifferenceFunctionListItemGroup
    {
        public DifferenceFunctionListItemManufacturerDataGroup(TraceFunctionListItemManufacturerDataGroup traceFunctionListItemManufacturerDataGroup) : base(traceFunctionListItemManufacturerDataGroup)
        {
        }
    }
}
