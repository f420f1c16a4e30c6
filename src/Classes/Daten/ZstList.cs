/*
 * List of ZST entries, filled line by line through Add, which keeps only lines for which the
 * builder returns an item.
 */
using System.Collections.Generic;
using System.Linq;
using ElveBex.Classes.Daten.Zst;

namespace ElveBex.Classes.Daten
{
  public class ZstList : List<ZstListItem>
  {
    public string this[string type, string identifier]
    {
      get { return this[type, identifier, null]; }
    }

    public string this[string type, string identifier, string date]
    {
      get
      {
        // Matches on the item's runtime class name, identifier and date; the two-key indexer
        // passes a null date, so it finds only items whose date is null, and a miss yields an
        // empty string.
        var item = this.FirstOrDefault(keyword => keyword.GetType().Name == type && keyword.Identifier == identifier && keyword.Date == date);

        if (item == null)
          return string.Empty;

        return item.Comment;
      }
    }

    public void Add(string line)
    {
      var item = ZstListItemBuilder.BuildListItem(line);

      if (item != null)
        base.Add(item);
    }
  }
}
