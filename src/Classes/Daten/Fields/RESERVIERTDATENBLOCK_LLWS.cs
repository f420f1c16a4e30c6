/*
 * Models the RESERVIERTDATENBLOCK field with the same four values as its byte and text forms:
 * Block, Address, Length and Description. They come from a byte record or a four-entry string
 * array. ToString and ToBytes emit them in that order. Any change to one of the four methods must
 * be repeated in the others to keep the formats aligned.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// RESERVIERTDATENBLOCK_LLWS
    /// </summary>
    public class RESERVIERTDATENBLOCK_LLWS : DatenField
    {
        public override string IdName { get { return "RESERVIERTDATENBLOCK"; } }

        public UInt32[] Block { get; }

        public UInt32 Address { get; }

        public UInt16 Length { get; }

        public string Description { get; }

        public RESERVIERTDATENBLOCK_LLWS(UInt16 id, byte[] bytes) : base(id)
        {
            // Reading begins at offset 3. Since a is advanced by every helper, Address starts
            // right after the Block collection and Description after Length.
            int a = 3;

            Block = LongWordCollection.ToValue(bytes, true, ref a);
            Address = LongWord.ToValue(bytes, ref a);
            Length = Word.ToValue(bytes, ref a);
            Description = String.ToValue(bytes, ref a);
        }

        public RESERVIERTDATENBLOCK_LLWS(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            // Each array entry supplies one value: data[0] for Block, data[1] for Address, data[2]
            // for Length and data[3] for Description.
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
            // The true flag for Block matches the one used when parsing, which keeps a written
            // record readable by the byte constructor.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), LongWordCollection.ToBytes(Block, true), LongWord.ToBytes(Address), Word.ToBytes(Length), String.ToBytes(Description));
        }
    }
}
