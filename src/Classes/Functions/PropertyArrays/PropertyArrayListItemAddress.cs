/*
 * Immutable record of one array element: its block, address, single mask byte and 1-based position
 * in the array.
 */
using System;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Functions.PropertyArrays {

    public class PropertyArrayListItemAddress {

        public PropertyArrayListItemAddress(uint block, uint address, byte mask, int index) {
            Block = block;
            Address = address;
            Mask = mask;
            Index = index;
        }

        public uint Block { get; }

        public uint Address { get; }

        public byte Mask { get; }

        public int Index { get; }

        public override string ToString() {
            // Renders the index in brackets, then the block/address text, then the mask as two
            // uppercase hex digits, so mask 15 shows as 0F.
            return string.Format("[{0}] {1} / {2:X2}", Index, BlockAddress.ToString(Block, Address), Mask);
        }
    }

}
