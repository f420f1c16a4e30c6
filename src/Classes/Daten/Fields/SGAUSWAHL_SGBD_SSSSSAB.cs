/*
 * Holds an entry of five strings, an option array and a character collection, translated between
 * the binary record, a text line and bytes. The constructors and ToBytes handle the seven parts in
 * the same order, so changing one path means changing all three. The text form puts the character
 * collection in braces. The three-list ToString adds a // comment with the option array resolved
 * through the ASW list.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    //SGAUSWAHL_SGBD
    //--------------------------------------
    //SgName : [Length]String {[Length]String} ([Length]Option[Length]Option...) {Symbol[Length] Symbol[Length] Symbol... Symbol}
    //--------------------------------------
    public class SGAUSWAHL_SGBD_SSSSSAB : DatenField, IAsw
    {
        public override string IdName => "SGAUSWAHL_SGBD";
        public string SgName { get; }
        public string Cdb { get; }
        public string Cabd { get; }
        public string Sgbd { get; }
        public string UmrSg { get; }
        public byte[] AuftragsAusdruck { get; }
        public char[] Index { get; }

        public SGAUSWAHL_SGBD_SSSSSAB(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            SgName = String.ToValue(bytes, ref index);
            Cdb = String.ToValue(bytes, ref index);
            Cabd = String.ToValue(bytes, ref index);
            Sgbd = String.ToValue(bytes, ref index);
            UmrSg = String.ToValue(bytes, ref index);
            AuftragsAusdruck = OptionArray.ToValue(bytes, ref index);
            // The same true flag is passed to CharCollection.ToBytes, so reading and writing use
            // the same variant of the collection layout.
            Index = CharCollection.ToValue(bytes, true, ref index);
        }

        public SGAUSWAHL_SGBD_SSSSSAB(ushort id, string[] data) : base(id)
        {
            var index = 0;
            SgName = String.ToValue(data[index++]);
            Cdb = String.ToValue(data[index++]);
            Cabd = String.ToValue(data[index++]);
            Sgbd = String.ToValue(data[index++]);
            UmrSg = String.ToValue(data[index++]);
            // The option array is parsed with true here and printed with true in ToString, while
            // the binary paths call it without that flag.
            AuftragsAusdruck = OptionArray.ToValue(data[index++], true);
            Index = CharCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            // The tripled braces print literal braces around the character collection.
            return $"{IdName} : {String.ToString(SgName)} {String.ToString(Cdb)} {String.ToString(Cabd)} {String.ToString(Sgbd)} {String.ToString(UmrSg)} {OptionArray.ToString(AuftragsAusdruck, true)} {{{CharCollection.ToString(Index)}}}";
        }

        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            // BuildField drops everything after //, so this comment is ignored when the line is
            // read again.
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
                OptionArray.ToBytes(AuftragsAusdruck),
                CharCollection.ToBytes(Index, true)
            );
        }
    }
}
