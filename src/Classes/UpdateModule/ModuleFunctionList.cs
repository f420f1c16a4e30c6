/*
 * Lists module function entries that can be looked up by block, address and byte-wise mask
 * equality. The lookup returns the first match or null. An Add overload builds the entry from
 * those three values.
 */
using System.Linq;

namespace ElveBex.Classes.UpdateModule
{
    public class ModuleFunctionList : System.Collections.Generic.List<ModuleFunctionListItem>
    {
        public ModuleFunctionListItem this[uint block, uint address, byte[] mask]
        {
            get
            {
                return this.FirstOrDefault(item => item.Block == block && item.Address == address && Classes.TraceFunctions.Helpers.Data.Equals(item.Mask, mask));
            }
        }

        public void Add(uint block, uint address, byte[] mask)
        {
            Add(new ModuleFunctionListItem(block, address, mask));
        }
    }
}
