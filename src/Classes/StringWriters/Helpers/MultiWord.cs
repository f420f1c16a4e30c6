/*
 * Returns "#" only when both show and value are true, and otherwise an empty string.
 */
namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct MultiWord
    {
        #region ToString
        public static string ToString(bool value)
        {
            return ToString(true, value);
        }

        public static string ToString(bool show, bool value)
        {
            return show & value ? "#" : string.Empty;
        }
        #endregion
    }
}
