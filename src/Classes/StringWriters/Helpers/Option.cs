/*
 * Returns option text for display, or an empty string when show is false. With trim set, the text
 * is cut to at most 128 characters.
 */
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Translations;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Fields;

namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Option
    {
        #region ToString
        public static string ToString(string value)
        {
            return ToString(true, value, false);
        }

        public static string ToString(string value, bool trim)
        {
            return ToString(true, value, trim);
        }

        public static string ToString(bool show, string value)
        {
            return ToString(show, value, false);
        }

        public static string ToString(bool show, string value, bool trim)
        {
            if (!show)
            {
                return string.Empty;
            }

            if (!trim)
            {
                return value;
            }

            // Text longer than 128 characters keeps its first 128 and gains "...", so 200
            // characters become 131.
            return value.Length <= 128 ? value : value.Substring(0, 128) + "...";
        }
        #endregion
    }
}
