/*
 * Formats a uint as eight uppercase hex digits, or returns an empty string when show is false.
 */
namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Address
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
