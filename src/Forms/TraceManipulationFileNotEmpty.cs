namespace ElveBex.Forms
{
    /// <summary>
    /// Asks whether the trace manipulation file FSW_PSW.MAN in the work folder is emptied.
    /// </summary>
    public class TraceManipulationFileNotEmpty : MessageDialog
    {
        public TraceManipulationFileNotEmpty()
            : base("FSW_PSW.MAN", "The trace manipulation file \"FSW_PSW.MAN\" in the work folder is not empty.\n\nEmpty it?", "Empty", "Keep")
        {
        }
    }
}
