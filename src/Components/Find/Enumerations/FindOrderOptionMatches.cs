namespace ElveBex.Components.Find.Enumerations
{
    /// <summary>
    /// Same as the keyword matches, plus ExactWord, which matches whole words inside a keyword
    /// only.
    /// </summary>
    public enum FindOrderOptionMatches
    {
        /// <summary>
        ///     Matches if keyword or option contains the entered text.
        /// </summary>
        Partial,

        /// <summary>
        ///     Matches if keyword or option begins with the entered text.
        /// </summary>
        StartsWith,

        /// <summary>
        ///     Matches if keyword or option ends with the entered text.
        /// </summary>
        EndsWith,

        /// <summary>
        ///     Matches if keyword or option is the same as the entered text.
        /// </summary>
        Exact,

        /// <summary>
        ///     Matches if keyword contains the entered text as a word.
        /// </summary>
        ExactWord
    }
}
