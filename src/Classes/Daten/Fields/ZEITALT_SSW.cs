/*
 * Holds a time string, a string collection and a list of 16-bit words, converted in that order
 * between the binary record, a text line and bytes. The text form shows the collection in braces
 * and the words in parentheses. The extra ToString overloads add // comments: the words resolved
 * via the ASW list, then Time looked up in the AT list. BuildField strips these comments on
 * re-reading.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    //Zeit SATZ alt
    //--------------------------------------
    //[Längen]String  : [Längen]String {[Längen]StringCollection} (AswCollection)
    //--------------------------------------
    public class ZEITALT_SSW : DatenField, IAsw, IAt
    {
        public override string IdName => "ZEITALT";
        public string Time { get; }
        public string[] AuftragsAusdruck { get; }
        public ushort[] Asw { get; }

        public ZEITALT_SSW(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            Time = String.ToValue(bytes, ref index);
            // The binary read and ToBytes both pass true to StringCollection, while the text
            // constructor calls it without the flag.
            AuftragsAusdruck = StringCollection.ToValue(bytes, true, ref index);
            Asw = WordCollection.ToValue(bytes, ref index);
        }

        public ZEITALT_SSW(ushort id, string[] data) : base(id)
        {
            var index = 0;
            Time = String.ToValue(data[index++]);
            AuftragsAusdruck = StringCollection.ToValue(data[index++]);
            Asw = WordCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Time)} {{{StringCollection.ToString(AuftragsAusdruck)}}} ({WordCollection.ToString(Asw)})";
        }

        public override string ToString(Keywords.KeywordList fswList, Keywords.KeywordList pswList, Keywords.KeywordList aswList)
        {
            return $"{ToString()} // {WordCollection.ToString(Asw, aswList)}";
        }

        public override string ToString(Keywords.KeywordList fswList, Keywords.KeywordList pswList, Keywords.KeywordList aswList, ZstList zstList, AtList atList)
        {
            // Only the AT list is used for this second comment, and the ZST list goes unused.
            return $"{ToString(fswList, pswList, aswList)} // {Comment.ToString(GetType().Name, Time, atList)}";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(Time),
                StringCollection.ToBytes(AuftragsAusdruck, true),
                WordCollection.ToBytes(Asw)
            );
        }
    }
}
