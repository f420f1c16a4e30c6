namespace ElveBex.Forms
{
    /// <summary>
    /// Asks before the module and its parameter keyword list are written with the new parameters.
    /// </summary>
    public class UpdateModuleConfirmation : MessageDialog
    {
        public UpdateModuleConfirmation(string moduleName, string swtIndex)
            : base("Update Module", "Module \"" + moduleName + "\" and keyword list \"SWTPSW" + swtIndex.PadLeft(2, '0') + ".DAT\" will be updated with the new parameters. A backup of each is kept for Restore Module Backup.\n\nUpdate the module?", "Update", "Cancel")
        {
        }
    }
}
