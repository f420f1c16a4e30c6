/*
 * Immutable pair of a keyword and its translation. ToString renders it as the keyword, a comma and
 * space, then the translation.
 */
namespace ElveBex.Classes.Translations
{
    public class TranslationListItem
    {

        public TranslationListItem(string keyword, string translation)
        {
            Keyword = keyword;
            Translation = translation;
        }

        public string Keyword { get; }
        public string Translation { get; }

        public override string ToString()
        {
            return Keyword + ", " + Translation;
        }
    }
}
