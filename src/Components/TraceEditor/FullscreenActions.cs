namespace ElveBex.Components.TraceEditor
{
    /// <summary>
    /// Fullscreen requests for the trace tree view.
    /// </summary>
    public enum FullscreenActions
    {
        /// <summary>Makes the treeview go fullscreen or go out of fullscreen again</summary>
        Toggle,
        /// <summary>Disables fullscreen</summary>
        Cancel
    }
}
