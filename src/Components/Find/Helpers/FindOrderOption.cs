using System;
using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Components.Find.Helpers
{
    public static class FindOrderOption
    {
        /// <summary>
        /// Matches the order options of a parameter against the entered text, ignoring case.
        /// ExactWord needs a character other than a letter or digit (or the end) on both sides.
        /// </summary>
        public static bool IsMatch(string options, string orderOption, FindOrderOptionMatches match)
        {
            if (match != FindOrderOptionMatches.ExactWord)
            {
                return FindKeyword.IsMatch(options, orderOption, (FindKeywordMatches)match);
            }

            for (var i = options.IndexOf(orderOption, StringComparison.OrdinalIgnoreCase); i >= 0 && orderOption.Length > 0; i = options.IndexOf(orderOption, i + 1, StringComparison.OrdinalIgnoreCase))
            {
                var end = i + orderOption.Length;
                if ((i == 0 || !char.IsLetterOrDigit(options[i - 1])) && (end == options.Length || !char.IsLetterOrDigit(options[end])))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
