/*
 * Carries the keyword list built by ReadBytes to the completion handlers.
 */
using ElveBex.Classes.Daten;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Keywords
{
    public class KeywordListReaderResult : BinaryFileReaderResult
    {
        public KeywordList KeywordList { get; set; }
    }
}
