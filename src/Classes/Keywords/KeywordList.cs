/*
 * A list of keyword entries that can be looked up by numeric identifier.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.Keywords
{
    public class KeywordList : List<KeywordListItem>
    {
        public string this[ushort identifier]
        {
            get
            {
                // Linear search for the first entry with that identifier. A missing identifier
                // yields an empty string, not null.
                var item = this.FirstOrDefault(keyword => keyword.Identifier == identifier);
                if (item == null)
                    return string.Empty;
                return item.Keyword;
            }
        }
    }
}
