namespace ElveBex.Forms
{
    /// <summary>
    /// Asks before the module is put back from its backup.
    /// </summary>
    public class RestoreModuleConfirmation : MessageDialog
    {
        public RestoreModuleConfirmation()
            : base("Restore Module Backup", "The module is replaced by its backup and the backup is removed; with the last backup, the parameter keyword list is put back too.\n\nRestore the module backup?", "Restore", "Cancel")
        {
        }
    }
}
