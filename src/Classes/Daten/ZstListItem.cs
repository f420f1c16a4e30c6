/*
 * Abstract base for ZST entries: identifier, date and comment are fixed at construction, and
 * ZstList lookups match on the subclass name.
 */
namespace ElveBex.Classes.Daten
{
  public abstract class ZstListItem
  {
    public string Identifier
    {
      get;
    }

    public string Date
    {
      get;
    }

    public string Comment
    {
      get;
    }

    protected ZstListItem(string identifier, string date, string comment)
    {
      Identifier = identifier;
      Date = date;
      Comment = comment;
    }

    public abstract override string ToString();
  }
}
