/*
 * Represents an AtListItem entry with only an identifier and a comment, passing null as the base
 * date. ToString therefore prints no date field.
 */
namespace ElveBex.Classes.Daten.At
{
    public class ZEITALT_SSW : AtListItem
    {
        public ZEITALT_SSW(string identifier, string comment)
            : base(identifier, null, comment)
        {

        }

        public override string ToString()
        {
            return GetType().Name + " : \"" + Identifier + "\" // " + Comment;
        }
    }
}
