namespace ElveBex.Components.Find.Enumerations
{
    /// <summary>
    /// How an address entered in the find box is matched.
    /// </summary>
    public enum FindAddressMatches
    {
        /// <summary>
        ///     Matches if the entered value equals the address.
        /// </summary>
        Exact,

        /// <summary>
        ///     Matches if the entered value is within the data range of a module.
        /// </summary>
        InRange
    }
}
