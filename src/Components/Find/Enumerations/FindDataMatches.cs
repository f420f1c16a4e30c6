namespace ElveBex.Components.Find.Enumerations
{
    /// <summary>
    /// How entered text is matched against data values.
    /// </summary>
    public enum FindDataMatches
    {
        /// <summary>
        ///     Matches if data contains the entered text.
        /// </summary>
        Partial,

        /// <summary>
        ///     Matches if data begins with the entered text.
        /// </summary>
        StartsWith,

        /// <summary>
        ///     Matches if data ends with the entered text.
        /// </summary>
        EndsWith,

        /// <summary>
        ///     Matches if data is the same as the entered text.
        /// </summary>
        Exact
    }
}
