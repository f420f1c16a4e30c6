namespace ElveBex.Forms
{
    /// <summary>
    /// Tells that a find or filter found nothing.
    /// </summary>
    public class SearchItemNotFound : MessageDialog
    {
        public SearchItemNotFound()
            : base("Find", "The search item was not found.", "OK")
        {
        }
    }
}
