/*
 * Holds what ReadText found. Version stays null, and TranslationLastModified stays
 * DateTime.MinValue, when no matching line appears.
 */
using System;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.UpdateChecker
{
    public class UpdateCheckerResult : TextFileReaderResult
    {
        public Version Version { get; set; }
        public DateTime TranslationLastModified { get; set; }
    }
}
