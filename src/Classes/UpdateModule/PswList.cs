/*
 * Lists PSW entries searchable by keyword or by numeric identifier. Both indexers return the first
 * match or null, and Contains and Remove are built on them. Remove by keyword removes only the
 * first matching entry and does nothing for an unknown keyword.
 */
using System.Linq;

namespace ElveBex.Classes.UpdateModule
{
    public class PswList : System.Collections.Generic.List<PswListItem>
    {
        public PswListItem this[string keyword]
        {
            get
            {
                return this.FirstOrDefault(item => item.Keyword == keyword);
            }
        }

        public PswListItem this[ushort identifier]
        {
            get
            {
                return this.FirstOrDefault(item => item.Identifier == identifier);
            }
        }

        public void Add(string keyword)
        {
            Add(new PswListItem(keyword));
        }

        public bool Contains(string keyword)
        {
            return this[keyword] != null;
        }

        public bool Contains(ushort identifier)
        {
            return this[identifier] != null;
        }

        public void Remove(string keyword)
        {
            PswListItem pswListItem = this[keyword];

            if (pswListItem != null)
            {
                Remove(pswListItem);
            }
        }
    }
}
