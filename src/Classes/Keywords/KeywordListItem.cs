/*
 * Pairs a numeric identifier with its keyword text, either copied from a parsed SWT_EINTRAG_WS
 * field or given directly. Both values are fixed after construction.
 */
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Keywords
{
    public class KeywordListItem
    {
        public KeywordListItem(SWT_EINTRAG_WS swtEintrag)
        {
            Identifier = swtEintrag.Identifier;
            Keyword = swtEintrag.Keyword;
        }

        public KeywordListItem(ushort identifier, string keyword)
        {
            Identifier = identifier;
            Keyword = keyword;
        }
        
        public ushort Identifier { get; }
        public string Keyword { get; }

        /// <summary>
        /// Formats the identifier through the Identifier helper, then appends ", " and the keyword.
        /// </summary>
        public override string ToString()
        {
            return StringWriters.Helpers.Identifier.ToString(Identifier) + ", " + Keyword;
        }
    }
}
