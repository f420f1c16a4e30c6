namespace ElveBex.Components.Find.Enumerations
{
    /// <summary>
    /// Which part of the trace the find box searches.
    /// </summary>
    public enum FindTargets
    {
        /// <summary>Searches keywords</summary>
        Keyword,

        /// <summary>Searches bits, bytes, characters or option names</summary>
        Data,

        /// <summary>Searches addresses</summary>
        Address,

        /// <summary>Searches unknown keyword order and option names</summary>
        OrderOption
    }
}
