/*
 * Holds the UNBELEGT1 field: a long-word block, an address, a length, index characters and a byte
 * mask. The byte constructor reads them in that order from offset 3. The string-array constructor
 * takes them from data[0] to data[4]. ToBytes writes them in the same order after the Id word
 * before passing everything to DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// UNBELEGT1_LLWBB
    /// </summary>
    public class UNBELEGT1_LLWBB : DatenField
    {
        public override string IdName { get { return "UNBELEGT1"; } }

        public UInt32[] Block { get; }

        public UInt32 Address { get; }

        public UInt16 Length { get; }

        public char[] Index { get; }

        public byte[] Mask { get; }

        public UNBELEGT1_LLWBB(UInt16 id, byte[] bytes) : base(id)
        {
            int a = 3;

            // Block and Index are read with the true flag and written with it in ToBytes, while
            // Mask uses it on neither side. Both sides must change together.
            Block = LongWordCollection.ToValue(bytes, true, ref a);
            Address = LongWord.ToValue(bytes, ref a);
            Length = Word.ToValue(bytes, ref a);
            Index = CharCollection.ToValue(bytes, true, ref a);
            Mask = ByteCollection.ToValue(bytes, ref a);
        }

        public UNBELEGT1_LLWBB(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            // Entries map by position: data[0] Block, data[1] Address, data[2] Length, data[3]
            // Index, data[4] Mask.
            Block = LongWordCollection.ToValue(data[a++]);
            Address = LongWord.ToValue(data[a++]);
            Length = Word.ToValue(data[a++]);
            Index = CharCollection.ToValue(data[a++]);
            Mask = ByteCollection.ToValue(data[a]);
        }

        public override string ToString()
        {
            // Braces wrap the flagged collections and parentheses wrap Mask.
            return (IdName + " : " + "{" + LongWordCollection.ToString(Block) + "}" + " " + LongWord.ToString(Address) + " " + Word.ToString(Length) + " " + "{" + CharCollection.ToString(Index) + "}" + " " + "(" + ByteCollection.ToString(Mask) + ")");
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), LongWordCollection.ToBytes(Block, true), LongWord.ToBytes(Address), Word.ToBytes(Length), CharCollection.ToBytes(Index, true), ByteCollection.ToBytes(Mask));
        }
    }
}
