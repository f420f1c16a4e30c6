namespace ElveBex.Forms
{
    /// <summary>
    /// Warns that an FSW/PSW export leaves out the changed nettodata.
    /// </summary>
    public class ExportFswPswTraceFileCompatibilityWarning : MessageDialog
    {
        public ExportFswPswTraceFileCompatibilityWarning()
            : base("Export FSW/PSW", "The trace holds nettodata changes that an FSW/PSW trace cannot hold; they are left out of the export.\n\nExport the FSW/PSW trace anyway?", "Export", "Cancel")
        {
        }
    }
}
