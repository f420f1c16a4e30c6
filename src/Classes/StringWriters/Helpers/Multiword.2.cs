/*
 * Returns "#" only when both show and value are true, otherwise an empty string; the one-argument
 * form always shows.
 */
namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Multiword
    {
        public static string ToString(bool value)
        {
            return ToString(true, value);
        }

        public static string ToString(bool show, bool value)
        {
            if (show)
                if (value)
                    return "#";
            return string.Empty;
        }
    }
}
