/*
 * Represents a function-list entry that carries a byte mask beside the block address, length,
 * keyword and translation it inherits, and builds its tooltip from those values once, at
 * construction.
 */
namespace ElveBex.Classes.Functions
{
    using System;
    using System.Linq;
    using Helpers;

    public class FunctionListItemMask : FunctionListItem
    {
        public byte[] Mask { get; }

        public FunctionListItemMask(uint[] block, uint address, ushort length, ushort identifier, string keyword, string translation, byte[] mask) : base(block, address, length, identifier, keyword, translation)
        {
            Mask = mask;
            // The tooltip is fixed here, so it reflects Text and Mask as they stand when the
            // object is built; the mask array is kept as the same reference that was passed in.
            ToolTipText = ToolTipTrim.ToString(Text) + Environment.NewLine +
                "Address: " + StringWriters.Helpers.BlockAddress.ToString(block, address) + "        " +
                "Length: " + StringWriters.Helpers.Length.ToString(Length) + "        " +
                "Mask: " + StringWriters.Helpers.Mask.ToString(Mask, true);
        }

        public override string ToString()
        {
            // Count is the number of child nodes, which the writer renders as parameter rows under
            // this entry.
            return string.Format("{0}, {1} (Count={2})", StringWriters.Helpers.BlockAddress.ToString(Block, Address), Keyword, Nodes.Count);
        }
    }
}
