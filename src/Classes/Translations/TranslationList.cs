/*
 * Keeps keyword and translation pairs in insertion order and answers lookups by scanning for the
 * first matching keyword. The special keyword LASTMODIFIED carries an eight-digit year, month and
 * day stamp that LastModified turns into a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElveBex.Classes.Translations
{
    public class TranslationList : List<TranslationListItem>
    {
        public DateTime LastModified
        {
            get
            {
                TranslationListItem item = this.FirstOrDefault(translation => translation.Keyword == "LASTMODIFIED");
                // A missing LASTMODIFIED entry gives DateTime.MinValue, just as a malformed one
                // does.
                return item == null ? DateTime.MinValue : GetDateTime(item.Translation);
            }
        }

        private static DateTime GetDateTime(string text)
        {
            // Requires exactly eight digits, four for the year and then two each for the month and
            // day, with nothing before or after them.
            Regex regex = new Regex(@"^(?<year>[0-9]{4})(?<month>[0-9]{2})(?<day>[0-9]{2})$");
            Match match = regex.Match(text);
            if (!match.Success)
            {
                return DateTime.MinValue;
            }

            // Digits that match the pattern but form no valid calendar date, such as month 13 or
            // day 00, make the constructor throw, and that is mapped to MinValue.
            try
            {
                return new DateTime(int.Parse(match.Groups["year"].Value), int.Parse(match.Groups["month"].Value), int.Parse(match.Groups["day"].Value));
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Returns the translation of the first matching keyword, or an empty string rather than
        /// null when the keyword is absent.
        /// </summary>
        public string this[string keyword]
        {
            get
            {
                TranslationListItem item = this.FirstOrDefault(translation => translation.Keyword == keyword);
                return item == null ? String.Empty : item.Translation;
            }
        }

        /// <summary>
        /// Duplicates are not checked, so a repeated keyword adds another item that the indexer
        /// never reaches, though CountElements still counts it.
        /// </summary>
        public void Add(string keyword, string translation)
        {
            base.Add(new TranslationListItem(keyword, translation));
        }

        public bool Contains(string keyword)
        {
            return CountElements(keyword) > 0;
        }

        /// <summary>
        /// Counts every item with the keyword, so a result above 1 shows duplicates.
        /// </summary>
        public int CountElements(string keyword)
        {
            return this.Count(translation => translation.Keyword == keyword);
        }
    }
}
