/*
 * Keeps module parameter entries in insertion order, adding no behaviour to List.
 */
namespace ElveBex.Classes.UpdateModule
{
    public class ModuleParameterList : System.Collections.Generic.List<ModuleParameterListItem>
    {

    }
}
