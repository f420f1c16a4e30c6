/*
 * Compares a keyword or translation with entered text in one of four match modes. All of them use
 * an ordinal comparison that ignores case, so no culture rules take part.
 */
using System;
using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Components.Find.Helpers
{
    public static class FindKeyword
    {
        /// <summary>
        /// Matches a keyword or translation against the entered text, ignoring case.
        /// </summary>
        public static bool IsMatch(string value, string keyword, FindKeywordMatches match)
        {
            switch (match)
            {
                case FindKeywordMatches.StartsWith:
                    return value.StartsWith(keyword, StringComparison.OrdinalIgnoreCase);

                case FindKeywordMatches.EndsWith:
                    return value.EndsWith(keyword, StringComparison.OrdinalIgnoreCase);

                case FindKeywordMatches.Exact:
                    return string.Equals(value, keyword, StringComparison.OrdinalIgnoreCase);

                default:
                    // Any mode other than the three named ones is a contains search. An empty
                    // keyword is found at index 0 and so always matches.
                    return value.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }
    }
}
