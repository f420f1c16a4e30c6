namespace ElveBex.Components.Find.Enumerations
{
    /// <summary>
    /// Requests sent to the find box, which switches between find, filter and tree modes.
    /// </summary>
    public enum FindActions
    {
        /// <summary>Switch to find mode and focus find box.</summary>
        Activate,

        /// <summary>Switch to find mode and focus find box. If find mode is active select the next keyword that starts with the entered value.</summary>
        FindNext,

        /// <summary>Switch to filter mode and focus find box.</summary>
        Filter,

        /// <summary>Switch to find mode.</summary>
        ClearFilter,

        /// <summary>Switch to tree mode.</summary>
        Cancel
    }
}
