/*
 * Formats a ushort as four uppercase hex digits, or returns an empty string when show is false.
 */
namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Identifier
    {
        #region ToString
        public static string ToString(ushort value)
        {
            return ToString(true, value);
        }

        public static string ToString(bool show, ushort value)
        {
            return show ? value.ToString("X4") : string.Empty;
        }
        #endregion
    }
}
