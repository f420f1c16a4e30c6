/*
 * Holds an entry that pairs an identifier word with a keyword string under the name SWT_EINTRAG.
 * It can be parsed from a record after offset 3 or from text tokens 0 and 1, or built directly
 * from given values. ToBytes writes the Id, the identifier and the keyword in that order.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class SWT_EINTRAG_WS : DatenField
    {
        public override string IdName
        {
            get { return "SWT_EINTRAG"; }
        }

        public ushort Identifier { get; }

        public string Keyword { get; }

        public SWT_EINTRAG_WS(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;

            // Identifier is read before Keyword, in the same order ToBytes writes them, and index
            // carries the position from one read to the next.
            Identifier = Word.ToValue(bytes, ref index);
            Keyword = String.ToValue(bytes, ref index);
        }

        public SWT_EINTRAG_WS(ushort id, string[] data) : base(id)
        {
            var index = 0;

            // Token 0 holds the identifier and token 1 the keyword.
            Identifier = Word.ToValue(data[index++]);
            Keyword = String.ToValue(data[index]);
        }
        
        /// <summary>
        /// Builds the entry straight from values, with no parsing or offset handling.
        /// </summary>
        public SWT_EINTRAG_WS(ushort id, ushort identifier, string keyword) : base(id)
        {
            Identifier = identifier;
            Keyword = keyword;
        }

        public override string ToString()
        {
            return IdName + " : " + Word.ToString(Identifier) + " " + String.ToString(Keyword);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                Word.ToBytes(Identifier),
                String.ToBytes(Keyword)
            );
        }
    }
}
