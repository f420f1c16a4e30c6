namespace ElveBex.Components.Find.Enumerations
{
    /// <summary>
    /// How entered text is matched against keyword names.
    /// </summary>
    public enum FindKeywordMatches
    {
        /// <summary>
        ///     Matches if keyword contains the entered text.
        /// </summary>
        Partial,

        /// <summary>
        ///     Matches if keyword begins with the entered text.
        /// </summary>
        StartsWith,

        /// <summary>
        ///     Matches if keyword ends with the entered text.
        /// </summary>
        EndsWith,

        /// <summary>
        ///     Matches if keyword is the same as the entered text.
        /// </summary>
        Exact
    }
}
