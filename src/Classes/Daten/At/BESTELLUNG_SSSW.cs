/*
 * An AT list entry whose text form shows its type name, quoted identifier and date, then its
 * comment.
 */
namespace ElveBex.Classes.Daten.At
{
    public class BESTELLUNG_SSSW : AtListItem
    {
        public BESTELLUNG_SSSW(string identifier, string date, string comment)
            : base(identifier, date, comment)
        {

        }

        public override string ToString()
        {
            return GetType().Name + " : \"" + Identifier + "\" \"" + Date + "\" // " + Comment;
        }
    }
}
