/*
 * Holds an entry of six strings, an option array and a character collection, converted between the
 * binary record, a disassembled text line and bytes. The byte constructor reads from offset 3, and
 * the text constructor takes consecutive tokens. ToBytes writes the identifier and then the eight
 * parts in that same order. The text form wraps the characters in braces, and the three-list
 * ToString appends the option array resolved through the ASW list.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    //SGAUSWAHL_VMSGBD
    //--------------------------------------
    //[Length]String : [Length]String [Length]String [Length]String [Length]String [Length]String [Length]String {[Length]String} ([Length]Option[Length]Option...) {Symbol[Length] Symbol[Length] Symbol... Symbol}
    //--------------------------------------
    public class SGAUSWAHL_VMSGBD_SSSSSSAB : DatenField, IAsw
    {
        public override string IdName => "SGAUSWAHL_VMSGBD";
        public string SgName { get; }
        public string Cdb { get; }
        public string Cabd { get; }
        public string Sgbd { get; }
        public string UmrSg { get; }
        public string Vmg { get; }
        public byte[] AuftragsAusdruck { get; }
        public char[] Index { get; }

        public SGAUSWAHL_VMSGBD_SSSSSSAB(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            SgName = String.ToValue(bytes, ref index);
            Cdb = String.ToValue(bytes, ref index);
            Cabd = String.ToValue(bytes, ref index);
            Sgbd = String.ToValue(bytes, ref index);
            UmrSg = String.ToValue(bytes, ref index);
            // Vmg sits between UmrSg and the option array in every path, so moving it in only one
            // place breaks round trips.
            Vmg = String.ToValue(bytes, ref index);
            AuftragsAusdruck = OptionArray.ToValue(bytes, ref index);
            // The same true flag reaches CharCollection.ToBytes, which keeps the binary read and
            // write in step.
            Index = CharCollection.ToValue(bytes, true, ref index);
        }

        public SGAUSWAHL_VMSGBD_SSSSSSAB(ushort id, string[] data) : base(id)
        {
            var index = 0;
            SgName = String.ToValue(data[index++]);
            Cdb = String.ToValue(data[index++]);
            Cabd = String.ToValue(data[index++]);
            Sgbd = String.ToValue(data[index++]);
            UmrSg = String.ToValue(data[index++]);
            Vmg = String.ToValue(data[index++]);
            // Text parsing and ToString use the flagged variant of OptionArray, while the binary
            // paths do not.
            AuftragsAusdruck = OptionArray.ToValue(data[index++], true);
            Index = CharCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            // The doubled braces around the interpolation emit a literal opening and closing brace
            // around the characters.
            return $"{IdName} : {String.ToString(SgName)} {String.ToString(Cdb)} {String.ToString(Cabd)} {String.ToString(Sgbd)} {String.ToString(UmrSg)} {String.ToString(Vmg)} {OptionArray.ToString(AuftragsAusdruck, true)} {{{CharCollection.ToString(Index)}}}";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // The appended // part is dropped by BuildField when the line is read back.
            return $"{ToString()} // {OptionArray.ToString(AuftragsAusdruck, aswList)}";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(SgName),
                String.ToBytes(Cdb),
                String.ToBytes(Cabd),
                String.ToBytes(Sgbd),
                String.ToBytes(UmrSg),
                String.ToBytes(Vmg),
                OptionArray.ToBytes(AuftragsAusdruck),
                CharCollection.ToBytes(Index, true)
            );
        }
    }
}
