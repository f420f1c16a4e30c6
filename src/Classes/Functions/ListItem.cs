/*
 * Base tree node for list entries, holding the numeric identifier, keyword and translation shown
 * for each entry.
 */
namespace ElveBex.Classes.Functions
{
    using Components.TraceEditor;

    public class ListItem : TraceTreeNode
    {
        /// <summary>
        /// Protected so derived types can change the keyword, while Keyword stays read-only from
        /// outside.
        /// </summary>
        protected string _keyword = null;

        public ushort Identifier { get; }

        public string Keyword => _keyword;

        public string Translation { get; }

        protected ListItem(ushort identifier, string keyword, string translation)
        {
            Identifier = identifier;
            _keyword = keyword;
            Translation = translation;
        }
    }
}
