/*
 * Identifies a module function by block, address and mask, and collects the new parameters to
 * assign to it as keyword and data pairs. The parameter list is created with the item and cannot
 * be replaced.
 */
namespace ElveBex.Classes.UpdateModule
{
    public class ModuleFunctionListItem
    {
        public ModuleFunctionListItem(uint block, uint address, byte[] mask)
        {
            Block = block;
            Address = address;
            Mask = mask;
        }

        public void Add(string keyword, byte[] data)
        {
            ParameterList.Add(new ModuleParameterListItem(keyword, data));
        }

        public uint Block { get; }
        public uint Address { get; }
        public byte[] Mask { get; }
        public ModuleParameterList ParameterList { get; } = new ModuleParameterList();
    }
}
