/*
 * Parses a semicolon- or comma-separated text file into keyword and translation pairs, one line at
 * a time, with double quotes protecting separators. The first field of a line becomes the keyword,
 * and the last field, trimmed, becomes its translation. Any fields in between are dropped.
 */
using System;
using System.Text;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Translations
{
    public class TranslationFileReader : TextFileReader
	{
        protected override FileReaderResult Result()
        {
            return new TranslationFileReaderResult();
        }

        public void RunWorker()
        {
            RunWorker(new TranslationFileReaderArgument());
        }

        protected override bool ReadText(TextStreamReader streamReader, FileReaderArgument argument, FileReaderResult result)
        {
            string text;
            var translationList = new TranslationList();
            while ((text = streamReader.ReadLine()) != null)
            {
                if (CancellationPending)
                    return true;

                // Per-line state. withinQuotes marks a field that opened with a quote. quoteOpen
                // marks a quote just seen inside a field: it closes the field before a separator,
                // or, when another quote follows, yields one literal quote.
                var withinQuotes = false;
                var quoteOpen = false;
                string keyword = null;
                var stringBuilder = new StringBuilder();

                // Worked example: the line KEY;"Hello, ""you""" gives keyword KEY and translation
                // Hello, "you". The comma inside the quotes is kept, and each doubled quote
                // becomes one.
                foreach (var c in text)
                {
                    if (c == '"')
                    {
                        if (quoteOpen)
                        {
                            stringBuilder.Append(c);
                            quoteOpen = false;
                        }
                        else if (stringBuilder.Length == 0)
                            withinQuotes = true;
                        else
                            quoteOpen = true;
                    }
                    else if (c == ';' || c == ',')
                    {
                        if (quoteOpen || !withinQuotes)
                        {
                            // Only the first separator sets the keyword. Later separators just
                            // start a new field.
                            if (keyword == null)
                                keyword = stringBuilder.ToString();

                            withinQuotes = false;
                            stringBuilder = new StringBuilder();
                        }
                        else
                            stringBuilder.Append(c);

                        quoteOpen = false;
                    }
                    else
                    {
                        quoteOpen = false;
                        stringBuilder.Append(c);
                    }
                }

                // Lines without a separator, with an empty first field or with an empty last field
                // are skipped. The keyword itself is not trimmed.
                if (!string.IsNullOrEmpty(keyword))
                {
                    var translation = stringBuilder.ToString().Trim();

                    if (translation != string.Empty)
                        translationList.Add(keyword, translation);
                }
            }

            ((TranslationFileReaderResult)result).TranslationList = translationList;

            return false;
        }
	}
}
