namespace ElveBex.Components.TraceEditor
{
    /// <summary>
    /// Views of the trace tree; None is the default mode.
    /// </summary>
    public enum TraceTreeViewModes
    {
        /// <summary>Default mode</summary>
        None,
        /// <summary>Displays keywords per module</summary>
        Module,
        /// <summary>Displays implemented fsw/psw indications in code/command reference</summary>
        FswPsw,
        /// <summary>Displays netto data (bitdata, bytedata, characters) in the 4 default formats</summary>
        Nettodata,
        /// <summary>Displays differences between fsw and psw and between netto data representations</summary>
        Differences
    }
}
