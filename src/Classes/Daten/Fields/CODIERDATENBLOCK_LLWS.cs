/*
 * Holds a coding data block field made of a list of block IDs, an address, a length and a
 * description. Both constructors read these four values in the order that ToBytes writes them
 * after the Id word. ToString prints them in the same order, with the ID list inside braces.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class CODIERDATENBLOCK_LLWS : DatenField
    {
        public override string IdName
        {
            get { return "CODIERDATENBLOCK"; }
        }

        /// <summary>
        /// Data Block IDs
        /// </summary>
        public uint[] Block { get; }

        /// <summary>
        /// Address of Coding Data Block in ECU memory
        /// </summary>
        public uint Address { get; }

        /// <summary>
        /// Length of coding data
        /// </summary>
        public ushort Length { get; }

        /// <summary>
        /// Description of the block
        /// </summary>
        public string Description { get; }

        public CODIERDATENBLOCK_LLWS(ushort id, byte[] bytes) : base(id)
        {
            // Offset 3 skips the first three bytes of the record. Every helper below advances
            // index by ref, so the reads must stay in this order to line up with ToBytes.
            var index = 3;
            // The same true flag is passed to LongWordCollection.ToBytes, so reading and writing
            // the block list use one setting.
            Block = LongWordCollection.ToValue(bytes, true, ref index);
            Address = LongWord.ToValue(bytes, ref index);
            Length = Word.ToValue(bytes, ref index);
            Description = String.ToValue(bytes, ref index);
        }

        public CODIERDATENBLOCK_LLWS(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // Text input holds one token per value: token 0 is the block list, 1 the address, 2
            // the length and 3 the description.
            Block = LongWordCollection.ToValue(data[index++]);
            Address = LongWord.ToValue(data[index++]);
            Length = Word.ToValue(data[index++]);
            Description = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : {" + LongWordCollection.ToString(Block) + "} " +
                   LongWord.ToString(Address) + " " + Word.ToString(Length) + " " + String.ToString(Description);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                LongWordCollection.ToBytes(Block, true),
                LongWord.ToBytes(Address),
                Word.ToBytes(Length),
                String.ToBytes(Description)
            );
        }
    }
}
