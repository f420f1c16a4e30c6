/*
 * Reads a version text over the web instead of from disk by replacing TextFileReader's stream
 * reader. It picks an application version and a translations date out of the text's lines.
 * ReadText keeps the last line that matches each pattern, so later lines override earlier ones.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.UpdateChecker
{
    public class UpdateChecker : TextFileReader
    {
        protected override FileReaderResult Result()
        {
            return new UpdateCheckerResult();
        }

        protected override TextStreamReader GetStreamReader(string filepath)
        {
            // The response stream is decoded with the code page configured on the base reader.
            return new TextStreamReader(WebRequest.Create(filepath).GetResponse().GetResponseStream(), Encoding.GetEncoding(CodePage)); 
        }

        public void RunWorker(DateTime currentTranslations)
        {
            RunWorker(new UpdateCheckerArgument(currentTranslations));
        }

        protected override bool ReadText(TextStreamReader streamReader, FileReaderArgument argument, FileReaderResult result)
        {
            string text;
            while ((text = streamReader.ReadLine()) != null)
            {
                if (CancellationPending)
                    return true;

                var version = GetVersion(text);
                if (version != null)
                    ((UpdateCheckerResult)result).Version = version;

                var date = GetDateTime(text);
                if (date != DateTime.MinValue)
                    ((UpdateCheckerResult)result).TranslationLastModified = date;
            }

            return false;
        }

        public Version GetVersion(string version)
        {
            if (version == null || !new Regex("^[0-9]+?(\\.[0-9]+?){3}$").IsMatch(version))
                return null;

            try
            {
                return new Version(version);
            }
            catch
            {
                return null;
            }
        }

        public DateTime GetDateTime(string text)
        {
            // Accepts only eight digits, in year, month, day order. An impossible date, such as
            // month 13, returns DateTime.MinValue, which ReadText treats as no date.
            var dateRegex = new Regex("^(?<year>[0-9]{4})(?<month>[0-9]{2})(?<day>[0-9]{2})$");
            var match = dateRegex.Match(text);
            if (!match.Success)
                return DateTime.MinValue;

            try
            {
                return new DateTime(int.Parse(match.Groups["year"].Value), int.Parse(match.Groups["month"].Value), int.Parse(match.Groups["day"].Value));
            }
            catch
            {
                return DateTime.MinValue;
            }
        }
    }
}
