namespace ElveBex.Components.Log
{
    /// <summary>
    /// Values are explicit and rise with severity, so severities can be compared by number.
    /// </summary>
    public enum LogSeverity
    {
        /// <summary>
        ///     Log entry is informative.
        /// </summary>
        Info = 0,

        /// <summary>
        ///     Log entry has information about an action in a help file.
        /// </summary>
        Help = 1,

        /// <summary>
        ///     Log entry is a warning.
        /// </summary>
        Warning = 2,

        /// <summary>
        ///     Log entry is an error.
        /// </summary>
        Error = 3
    }
}
