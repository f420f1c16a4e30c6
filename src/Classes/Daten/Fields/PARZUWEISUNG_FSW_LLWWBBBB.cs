/*
 * Represents the PARZUWEISUNG_FSW field as eight values: a long-word block, an address, a length,
 * a function word, index characters, a byte mask, unit characters and an Individual byte
 * collection. Values come either from a byte record starting at offset 3 or from data[0] to
 * data[7]. ToBytes writes them back in that same order after the Id word. The keyword-aware
 * ToString appends Function formatted against the fswList.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using ElveBex.Classes.Keywords;
using System;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// PARZUWEISUNG_FSW_LLWWBBBB
    /// </summary>
    public class PARZUWEISUNG_FSW_LLWWBBBB : DatenField, IFsw
    {
        public override string IdName { get { return "PARZUWEISUNG_FSW"; } }

        public UInt32[] Block { get; }

        public UInt32 Address { get; }

        public UInt16 Length { get; }

        public UInt16 Function { get; }

        public char[] Index { get; }

        public byte[] Mask { get; }

        public char[] Unit { get; }

        public byte[] Individual { get; }

        public PARZUWEISUNG_FSW_LLWWBBBB(UInt16 id, byte[] bytes) : base(id)
        {
            // The read sequence fixes the byte layout, since each helper moves a past its value.
            // ToBytes must keep the same order.
            int a = 3;

            Block = LongWordCollection.ToValue(bytes, true, ref a);
            Address = LongWord.ToValue(bytes, ref a);
            Length = Word.ToValue(bytes, ref a);
            Function = Word.ToValue(bytes, ref a);
            Index = CharCollection.ToValue(bytes, true, ref a);
            Mask = ByteCollection.ToValue(bytes, ref a);
            // Block, Index, Unit and Individual are read with the true flag, while Mask is not.
            // ToBytes passes true for exactly those four collections, so parsing and writing stay
            // symmetric.
            Unit = CharCollection.ToValue(bytes, true, ref a);
            Individual = ByteCollection.ToValue(bytes, true, ref a);
        }

        public PARZUWEISUNG_FSW_LLWWBBBB(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            Block = LongWordCollection.ToValue(data[a++]);
            Address = LongWord.ToValue(data[a++]);
            Length = Word.ToValue(data[a++]);
            Function = Word.ToValue(data[a++]);
            Index = CharCollection.ToValue(data[a++]);
            Mask = ByteCollection.ToValue(data[a++]);
            Unit = CharCollection.ToValue(data[a++]);
            Individual = ByteCollection.ToValue(data[a]);
        }

        public override string ToString()
        {
            // Each flagged collection appears in braces and Mask in parentheses, so the text shows
            // which encoding each one uses.
            return (IdName + " : " + "{" + LongWordCollection.ToString(Block) + "}" + " " + LongWord.ToString(Address) + " " + Word.ToString(Length) + " " + Word.ToString(Function) + " " + "{" + CharCollection.ToString(Index) + "}" + " " + "(" + ByteCollection.ToString(Mask) + ")" + " " + "{" + CharCollection.ToString(Unit) + "}" + " " + "{" + ByteCollection.ToString(Individual) + "}");
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            string retVal = ToString();

            // The part after " // " is the Function word formatted against fswList, placed next to
            // the plain field text.
            retVal += " // " + Word.ToString(Function, fswList);

            return retVal;
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), LongWordCollection.ToBytes(Block, true), LongWord.ToBytes(Address), Word.ToBytes(Length), Word.ToBytes(Function), CharCollection.ToBytes(Index, true), ByteCollection.ToBytes(Mask), CharCollection.ToBytes(Unit, true), ByteCollection.ToBytes(Individual, true));
        }
    }
}
