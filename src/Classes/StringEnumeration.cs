/*
 * Collects phrases about counts and joins them into one English list. Each Add overload either
 * forwards with defaults or builds a phrase through Common.Plural, optionally followed by the
 * separator and extra text. The defaults are a plural made by appending s, includeEmpty true and
 * the separator with. ToString and Join put commas between items and "and" before the last.
 */
using System.Collections.Generic;
using System.Text;

namespace ElveBex.Classes
{
    public class StringEnumeration : List<string>
    {
        /// <summary>
        /// Word placed between the counted phrase and the extra text, giving phrases of the form
        /// "phrase with text".
        /// </summary>
        private const string DefaultSeparator = "with";

        public void Add(int count, string single)
        {
            Add(count, single, true);
        }

        public void Add(int count, string single, bool includeEmpty)
        {
            Add(count, single, single + "s", includeEmpty);
        }

        public void Add(int count, string single, bool includeEmpty, string text, string separator = DefaultSeparator)
        {
            Add(count, single, single + "s", includeEmpty, text, separator);
        }

        public void Add(int count, string single, string plural)
        {
            Add(count, single, plural, true);
        }

        // ReSharper disable once MethodTooLong
        public void Add(int count, string single, string plural, bool includeEmpty)
        {
            Add(count, single, plural, includeEmpty, null, DefaultSeparator);
        }

        // ReSharper disable once MethodTooLong
        public void Add(int count, string single, string plural, bool includeEmpty, string text, string separator = DefaultSeparator)
        {
            // With includeEmpty false, a zero count adds nothing. Negative counts are still added.
            if (!includeEmpty && count == 0)
                return;

            // A single string argument resolves to List<string>.Add, not to these overloads. A
            // null or empty text leaves the Common.Plural phrase alone; otherwise the phrase, a
            // space, the separator, a space and the text are added as one item.
            Add(!string.IsNullOrEmpty(text) ? Common.Plural(count, single, plural) + " " + separator + " " + text : Common.Plural(count, single, plural));
        }

        public void Add(int count1, int count2, string single)
        {
            Add(count1, count2, single, true);
        }

        public void Add(int count1, int count2, string single, bool includeEmpty)
        {
            Add(count1, count2, single, single + "s", includeEmpty);
        }

        public void Add(int count1, int count2, string single, bool includeEmpty, string text, string separator = DefaultSeparator)
        {
            Add(count1, count2, single, single + "s", includeEmpty, text, separator);
        }

        public void Add(int count1, int count2, string single, string plural)
        {
            Add(count1, count2, single, plural, true);
        }

        // ReSharper disable once MethodTooLong
        public void Add(int count1, int count2, string single, string plural, bool includeEmpty)
        {
            Add(count1, count2, single, plural, includeEmpty, null, DefaultSeparator);
        }

        // ReSharper disable once MethodTooLong
        public void Add(int count1, int count2, string single, string plural, bool includeEmpty, string text, string separator = DefaultSeparator)
        {
            // Only count1 decides whether an entry is skipped. count2 is passed to Common.Plural
            // unchecked.
            if (!includeEmpty && count1 == 0)
                return;

            Add(!string.IsNullOrEmpty(text) ? Common.Plural(count1, count2, single, plural) + " " + separator + " " + text : Common.Plural(count1, count2, single, plural));
        }

        public override string ToString()
        {
            return Join(this);
        }

        /// <summary>
        /// Items a, b and c give "a, b and c". Two items give "x and y", one item is returned
        /// alone, and an empty list gives an empty string.
        /// </summary>
        public static string Join(List<string> list)
        {
            var s = new StringBuilder();

            for (var i = 0; i < list.Count; i++)
            {
                if (i != 0)
                    s.Append(i < list.Count - 1 ? ", " : " and ");
                s.Append(list[i]);
            }

            return s.ToString();
        }
    }
}
