/*
 * Builds count-and-noun phrases: every overload fills in defaults (plural as singular plus "s",
 * empty counts included) and ends in one of two full methods, one for a single count and one for a
 * "done/total" pair.
 */
namespace ElveBex.Classes
{
    public class Common
    {
        public static string Plural(string single)
        {
            return single + "s";
        }

        public static string Plural(int count, string single)
        {
            return Plural(count, single, true);
        }

        public static string Plural(int count, string single, bool includeEmpty)
        {
            return Plural(count, single, single + "s", includeEmpty);
        }

        public static string Plural(int count, string single, string plural)
        {
            return Plural(count, single, plural, true);
        }

        public static string Plural(int count, string single, string plural, bool includeEmpty)
        {
            // With includeEmpty false, zero or negative counts give an empty string; otherwise
            // Plural(1, "file") gives "1 file" and Plural(0, "file") gives "0 files".
            if (!includeEmpty && count <= 0) return string.Empty;

            return string.Format("{0} {1}", count, count == 1 ? single : plural);
        }

        public static string Plural(int count1, int count2, string single)
        {
            return Plural(count1, count2, single, true);
        }

        public static string Plural(int count1, int count2, string single, bool includeEmpty)
        {
            return Plural(count1, count2, single, single + "s", includeEmpty);
        }

        public static string Plural(int count1, int count2, string single, string plural)
        {
            return Plural(count1, count2, single, plural, true);
        }

        public static string Plural(int count1, int count2, string single, string plural, bool includeEmpty)
        {
            // The result is empty only when both counts are zero or below, and the noun agrees
            // with count2, so (3, 5, "item") gives "3/5 items" and (2, 2, "item") collapses to "2
            // items".
            if (!includeEmpty && count1 <= 0 && count2 <= 0) return string.Empty;

            if (count1 == count2)
            {
                return string.Format("{0} {1}", count2, count2 == 1 ? single : plural);
            }

            return string.Format("{0}/{1} {2}", count1, count2, count2 == 1 ? single : plural);
        }
    }
}
