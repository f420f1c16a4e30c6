/*
 * Formats a block number as eight uppercase hex digits; the overload without show always shows the
 * value, and show set to false gives an empty string.
 */
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Translations;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Fields;

namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Block
    {
        #region ToString
        public static string ToString(uint value)
        {
          return ToString(true, value);
        }

        public static string ToString(bool show, uint value)
        {
            return show ? value.ToString("X8") : string.Empty;
        }
        #endregion
    }
}
