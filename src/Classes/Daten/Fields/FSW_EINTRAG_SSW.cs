/*
 * Holds a keyword entry made of two strings followed by a list of 16-bit identifiers. The byte
 * constructor reads the parts in sequence from offset 3, and the text constructor takes them as
 * consecutive tokens. ToBytes writes them in the same order, so all three must stay in step.
 */
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
    //FSWEintrag
    //--------------------------------------
    //[Längen]WordCollection : [Längen]String  : [Längen]String (WordCollection)
    //--------------------------------------
    public class FSW_EINTRAG_SSW : DatenField, IFsw
    {
        public override string IdName => "FSW_EINTRAG";
        public string KeyWord  { get; }
        public string KeyValue { get; }
        public ushort[] KeyIdentifier { get; }

        public FSW_EINTRAG_SSW(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            KeyWord = String.ToValue(bytes, ref index);
            KeyValue = String.ToValue(bytes, ref index);
            KeyIdentifier = WordCollection.ToValue(bytes, ref index);
        }

        public FSW_EINTRAG_SSW(ushort id, string[] data) : base(id)
        {
            var index = 0;
            KeyWord = String.ToValue(data[index++]);
            KeyValue = String.ToValue(data[index++]);
            // The last token is read without advancing the index. Extra tokens are ignored, and
            // too few throw IndexOutOfRangeException.
            KeyIdentifier = WordCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(KeyWord)} {String.ToString(KeyValue)} ({WordCollection.ToString(KeyIdentifier)})";
        }

        /// <summary>
        /// Appends the identifiers resolved through the FSW list after //. BuildField discards that
        /// part when the line is read back.
        /// </summary>
        public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
        {
            return $"{ToString()} // {WordCollection.ToString(KeyIdentifier, fswList)}";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(KeyWord),
                String.ToBytes(KeyValue),
                WordCollection.ToBytes(KeyIdentifier)
            );
        }
    }
}
