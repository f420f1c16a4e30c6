/*
 * Carries the local translations date to the completion handler, which compares it with the date
 * read from the fixed update address.
 */
using System;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.UpdateChecker
{
    public class UpdateCheckerArgument : TextFileReaderArgument
    {
        public DateTime CurrentTranslations { get; }

        public UpdateCheckerArgument(DateTime currentTranslations) : base("http://updates.example/elvebex/elvebex-version.txt")
        {
            CurrentTranslations = currentTranslations;
        }
    }
}
