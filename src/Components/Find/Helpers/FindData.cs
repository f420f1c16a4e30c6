/*
 * Compares a parameter's data bytes with entered bytes in one of four match modes. Every mode goes
 * through IsMatchAt, which checks the entered bytes at a single offset and treats an offset
 * outside the value as no match.
 */
using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Components.Find.Helpers
{
    public static class FindData
    {
        /// <summary>
        /// Matches the data bytes of a parameter against the entered bytes.
        /// </summary>
        public static bool IsMatch(byte[] value, byte[] data, FindDataMatches match)
        {
            switch (match)
            {
                case FindDataMatches.StartsWith:
                    return IsMatchAt(value, data, 0);

                case FindDataMatches.EndsWith:
                    // When data is longer than value, this offset is negative, and IsMatchAt
                    // returns false instead of reading out of range.
                    return IsMatchAt(value, data, value.Length - data.Length);

                case FindDataMatches.Exact:
                    return value.Length == data.Length && IsMatchAt(value, data, 0);

                default:
                    // Any other mode is a contains search over every offset where data fits. For
                    // example, 5 value bytes and 2 data bytes try offsets 0 to 3, and empty data
                    // matches at offset 0.
                    for (var i = 0; i <= value.Length - data.Length; i++)
                    {
                        if (IsMatchAt(value, data, i))
                        {
                            return true;
                        }
                    }
                    return false;
            }
        }

        private static bool IsMatchAt(byte[] value, byte[] data, int offset)
        {
            // The bounds check also lets empty data match at any valid offset, since the compare
            // loop below never runs.
            if (offset < 0 || offset + data.Length > value.Length)
            {
                return false;
            }

            for (var i = 0; i < data.Length; i++)
            {
                if (value[offset + i] != data[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
