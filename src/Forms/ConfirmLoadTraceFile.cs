namespace ElveBex.Forms
{
    /// <summary>
    /// Asks before a trace with changes is replaced by a trace file of the work folder.
    /// </summary>
    public class ConfirmLoadTraceFile : MessageDialog
    {
        public ConfirmLoadTraceFile(string fileName)
            : base("Load Trace", "The trace has changes that are not exported.\n\nLoad \"" + fileName + "\" and discard them?", "Load", "Cancel")
        {
        }
    }
}
