/*
 * Represents an AtListItem entry with an identifier, a date and a comment. ToString gives the type
 * name, the quoted identifier and date, and then the comment after "// ".
 */
namespace ElveBex.Classes.Daten.At
{
    public class HISTORIE_SSSW : AtListItem
    {
        public HISTORIE_SSSW(string identifier, string date, string comment)
            : base(identifier, date, comment)
        {

        }

        public override string ToString()
        {
            return GetType().Name + " : \"" + Identifier + "\" \"" + Date + "\" // " + Comment;
        }
    }
}
