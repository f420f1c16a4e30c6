/*
 * Holds an entry of four strings (SgName, Cdb, UmrSg, Vmg), an option array and a character
 * collection, converted between the binary record, a text line and bytes. All three paths process
 * these six parts in the same order. The text form shows the characters in braces, and the
 * three-list overload appends the option array resolved through the ASW list.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    //SGAUSWAHL_VM_SSSSAB
    //--------------------------------------
    //SgName : [Length]String {[Length]String} ([Length]Option[Length]Option...) {Symbol[Length] Symbol[Length] Symbol... Symbol}
    //--------------------------------------
    public class SGAUSWAHL_VM_SSSSAB : DatenField, IAsw
    {
        public override string IdName => "SGAUSWAHL_VM";
        public string SgName { get; }
        public string Cdb { get; }
        public string UmrSg { get; }
        public string Vmg { get; }
        public byte[] AuftragsAusdruck { get; }
        public char[] Index { get; }

        public SGAUSWAHL_VM_SSSSAB(ushort id, byte[] bytes) : base(id)
        {
            // Reading starts after the leading byte and the two-byte identifier.
            var index = 3;
            SgName = String.ToValue(bytes, ref index);
            Cdb = String.ToValue(bytes, ref index);
            UmrSg = String.ToValue(bytes, ref index);
            Vmg = String.ToValue(bytes, ref index);
            AuftragsAusdruck = OptionArray.ToValue(bytes, ref index);
            // CharCollection gets the true flag here and in ToBytes, so the binary layout read
            // matches the one written.
            Index = CharCollection.ToValue(bytes, true, ref index);
        }

        public SGAUSWAHL_VM_SSSSAB(ushort id, string[] data) : base(id)
        {
            var index = 0;
            SgName = String.ToValue(data[index++]);
            Cdb = String.ToValue(data[index++]);
            UmrSg = String.ToValue(data[index++]);
            Vmg = String.ToValue(data[index++]);
            // Text parsing and ToString pass true to OptionArray, unlike the binary paths.
            AuftragsAusdruck = OptionArray.ToValue(data[index++], true);
            Index = CharCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(SgName)} {String.ToString(Cdb)} {String.ToString(UmrSg)} {String.ToString(Vmg)} {OptionArray.ToString(AuftragsAusdruck, true)} {{{CharCollection.ToString(Index)}}}";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // BuildField discards everything after //, so this suffix has no effect on re-reading.
            return $"{ToString()} // {OptionArray.ToString(AuftragsAusdruck, aswList)}";
        }

        public override byte[] ToBytes()
        {
            // The identifier comes first, followed by the fields in read order.
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(SgName),
                String.ToBytes(Cdb),
                String.ToBytes(UmrSg),
                String.ToBytes(Vmg),
                OptionArray.ToBytes(AuftragsAusdruck),
                CharCollection.ToBytes(Index, true)
            );
        }
    }
}
