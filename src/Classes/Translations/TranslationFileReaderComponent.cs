/*
 * Exposes Read, which starts the translation file reader with its default argument.
 */
namespace ElveBex.Classes.Translations
{
    public class TranslationFileReaderComponent : TranslationFileReader
    {
        public void Read()
        {
            RunWorker();
        }
    }
}
