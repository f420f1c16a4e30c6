namespace ElveBex.Forms
{
    /// <summary>
    /// Asks before a trace with changes is cleared.
    /// </summary>
    public class ConfirmClearTraceFile : MessageDialog
    {
        public ConfirmClearTraceFile()
            : base("Clear Trace", "The trace has changes that are not exported.\n\nClear the trace and discard them?", "Clear", "Cancel")
        {
        }
    }
}
