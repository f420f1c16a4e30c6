/*
 * Carries the parsed translation list from ReadText to the completion handlers.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Translations
{
    public class TranslationFileReaderResult : TextFileReaderResult
    {
        public TranslationList TranslationList { get; set; }
    }
}
