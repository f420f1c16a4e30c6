/*
 * Turns a boolean flag into a "?" marker, or into an empty string otherwise.
 */
namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Unresolved
    {
        public static string ToString(bool value)
        {
            return ToString(true, value);
        }
        public static string ToString(bool show, bool value)
        {
            // Both flags must be true, so a false show hides the marker even when value is true.
            if (show && value)
                return "?";
			return string.Empty;
        }
    }
}
