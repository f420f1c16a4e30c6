/*
 * Models the HERSTELLERDATENBLOCK field as four values: Block, Address, Length and Description.
 * They are parsed either from a byte record or from a string array. ToBytes and ToString write
 * them back out. Both constructors and both output methods handle the values in the same order, so
 * a change in any one of them must be mirrored in the other three.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// HERSTELLERDATENBLOCK_LLWS
    /// </summary>
    public class HERSTELLERDATENBLOCK_LLWS : DatenField
    {
        public override string IdName { get { return "HERSTELLERDATENBLOCK"; } }

        public UInt32[] Block { get; }

        public UInt32 Address { get; }

        public UInt16 Length { get; }

        public string Description { get; }

        public HERSTELLERDATENBLOCK_LLWS(UInt16 id, byte[] bytes) : base(id)
        {
            // Byte parsing starts at offset 3. Each helper moves a past what it read, so the four
            // reads must stay in this order.
            int a = 3;

            Block = LongWordCollection.ToValue(bytes, true, ref a);
            Address = LongWord.ToValue(bytes, ref a);
            Length = Word.ToValue(bytes, ref a);
            Description = String.ToValue(bytes, ref a);
        }

        public HERSTELLERDATENBLOCK_LLWS(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            // The array holds one entry per value by position: data[0] Block, data[1] Address,
            // data[2] Length, data[3] Description.
            Block = LongWordCollection.ToValue(data[a++]);
            Address = LongWord.ToValue(data[a++]);
            Length = Word.ToValue(data[a++]);
            Description = String.ToValue(data[a]);
        }

        public override string ToString()
        {
            return (IdName + " : " + "{" + LongWordCollection.ToString(Block) + "}" + " " + LongWord.ToString(Address) + " " + Word.ToString(Length) + " " + String.ToString(Description));
        }

        public override byte[] ToBytes()
        {
            // Block is written with the same true flag it was read with. If the flags differ, the
            // bytes produced here no longer parse back into the same Block.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), LongWordCollection.ToBytes(Block, true), LongWord.ToBytes(Address), Word.ToBytes(Length), String.ToBytes(Description));
        }
    }
}
