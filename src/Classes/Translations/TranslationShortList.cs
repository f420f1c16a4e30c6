/*
 * A list of translation entries with a lookup by keyword.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.Translations
{
    public class TranslationShortList : List<TranslationListItem>
    {
        public void Add(string keyword, string translation)
        {
            Add(new TranslationListItem(keyword, translation));
        }

        public string this[string keyword]
        {
            get
            {
                // Linear search using case-sensitive string equality. Returns the first match, or
                // null when none is found.
                var t = this.FirstOrDefault(translation => translation.Keyword == keyword);
                return t == null ? null : t.Translation;
            }
        }
    }
}
