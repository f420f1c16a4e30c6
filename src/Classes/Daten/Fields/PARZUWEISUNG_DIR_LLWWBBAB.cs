/*
 * Represents the PARZUWEISUNG_DIR field as eight values, from a long-word block and address
 * through index characters, a byte mask and an operation array to a unit character. They are
 * parsed in one fixed sequence, either from a byte record starting at offset 3 or from eight
 * string-array entries. ToBytes writes them back in that same sequence behind the Id word. The
 * keyword-aware ToString appends Function formatted against the supplied fswList.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Files.Intern;
using ElveBex.Classes.Keywords;
using System;
using Char = ElveBex.Classes.Daten.Fields.Helpers.Char;
using String = ElveBex.Classes.Daten.Fields.Helpers.String;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// PARZUWEISUNG_DIR_LLWWBBAB
    /// </summary>
    public class PARZUWEISUNG_DIR_LLWWBBAB : DatenField, IFsw
    {
        public override string IdName { get { return "PARZUWEISUNG_DIR"; } }

        public UInt32[] Block { get; }

        public UInt32 Address { get; }

        public UInt16 Length { get; }

        public UInt16 Function { get; }

        public char[] Index { get; }

        public byte[] Mask { get; }

        public byte[][] Operation { get; }

        public char Unit { get; }

        public PARZUWEISUNG_DIR_LLWWBBAB(UInt16 id, byte[] bytes) : base(id)
        {
            // Every helper advances a, so the order of these reads defines the byte layout. It
            // must match the argument order in ToBytes exactly.
            int a = 3;

            // The true flag is passed to LongWordCollection here and in ToBytes alike, and the
            // same pairing holds for CharCollection on Index. Parsing and writing must agree on
            // it.
            Block = LongWordCollection.ToValue(bytes, true, ref a);
            Address = LongWord.ToValue(bytes, ref a);
            Length = Word.ToValue(bytes, ref a);
            Function = Word.ToValue(bytes, ref a);
            Index = CharCollection.ToValue(bytes, true, ref a);
            Mask = ByteCollection.ToValue(bytes, ref a);
            Operation = OperationArrayCollection.ToValue(bytes, ref a);
            Unit = Char.ToValue(bytes, ref a);
        }

        public PARZUWEISUNG_DIR_LLWWBBAB(UInt16 id, string[] data) : base(id)
        {
            int a = 0;

            // Entries map by position, from data[0] for Block through data[7] for Unit.
            Block = LongWordCollection.ToValue(data[a++]);
            Address = LongWord.ToValue(data[a++]);
            Length = Word.ToValue(data[a++]);
            Function = Word.ToValue(data[a++]);
            Index = CharCollection.ToValue(data[a++]);
            Mask = ByteCollection.ToValue(data[a++]);
            Operation = OperationArrayCollection.ToValue(data[a++]);
            Unit = Char.ToValue(data[a]);
        }

        public override string ToString()
        {
            // Braces wrap the collections that are read and written with the true flag.
            // Parentheses wrap the ones without it.
            return (IdName + " : " + "{" + LongWordCollection.ToString(Block) + "}" + " " + LongWord.ToString(Address) + " " + Word.ToString(Length) + " " + Word.ToString(Function) + " " + "{" + CharCollection.ToString(Index) + "}" + " " + "(" + ByteCollection.ToString(Mask) + ")" + " " + "(" + OperationArrayCollection.ToString(Operation) + ")" + " " + Char.ToString(Unit));
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            string retVal = ToString();

            retVal += " // " + Word.ToString(Function, fswList);

            return retVal;
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(Word.ToBytes(Id), LongWordCollection.ToBytes(Block, true), LongWord.ToBytes(Address), Word.ToBytes(Length), Word.ToBytes(Function), CharCollection.ToBytes(Index, true), ByteCollection.ToBytes(Mask), OperationArrayCollection.ToBytes(Operation), Char.ToBytes(Unit));
        }
    }
}
