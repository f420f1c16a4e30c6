/*
 * Points the reader at Translations.csv in the folder of the running assembly.
 */
using System.IO;
using System.Reflection;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Translations
{
    public class TranslationFileReaderArgument : TextFileReaderArgument
    {
         public TranslationFileReaderArgument() : base(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Translations.csv")) {}
    }
}
