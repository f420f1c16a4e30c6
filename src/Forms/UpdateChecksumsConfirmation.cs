namespace ElveBex.Forms
{
    /// <summary>
    /// Asked before a file's wrong checksums are overwritten: OK updates them, Cancel leaves the
    /// file as it is.
    /// </summary>
    public class UpdateChecksumsConfirmation : MessageDialog
    {
        public UpdateChecksumsConfirmation()
            : base("Update checksums", "The file's checksums are not correct. Update them?", "Update", "Cancel")
        {
        }
    }
}
