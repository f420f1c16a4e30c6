/*
 * Wraps a manufacturer data group definition as a trace list entry, passing it to the group base
 * constructor and adding no behaviour of its own.
 */
using ElveBex.Classes.Functions;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceFunctionListItemManufacturerDataGroup : TraceFunctionListItemGroup
    {
        //#########################################
        //# Constructor TraceFunctionListItemManufacturerDataGroup
        //#########################################

        public TraceFunctionListItemManufacturerDataGroup(FunctionListItemManufacturerDataGroup functionListItemManufacturerDataGroup) : base(functionListItemManufacturerDataGroup)
        {
        }
    }
}
