namespace ElveBex.Components.HexTraces
{
    /// <summary>
    /// Requests to show or hide the hex trace viewer; it can only be shown while a keyword is
    /// selected.
    /// </summary>
    public enum HexTraceViewerActions
    {
        /// <summary>
        ///     Enables hex trace viewer if the trace editor has selected a keyword
        /// </summary>
        Activate,

        /// <summary>
        ///     Enables or disables the hex trace viewer depending on whether the trace editor has selected a keyword
        /// </summary>
        Toggle,

        /// <summary>
        ///     Disables hex trace viewer if enabled
        /// </summary>
        Cancel
    }
}
