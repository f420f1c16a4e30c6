namespace ElveBex.Components.Log
{
    /// <summary>
    /// How a log entry's link is opened.
    /// </summary>
    public enum LogPathType
    {
        /// <summary>Logfile entry with no link</summary>
        None,
        /// <summary>Link to be opened with the default application</summary>
        MiscFile,
        /// <summary>Link to be opened with a text editor</summary>
        TextFile,
        /// <summary>Link to be opened with a web browser</summary>
        Url
    }
}
