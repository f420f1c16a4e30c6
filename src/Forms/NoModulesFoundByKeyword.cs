namespace ElveBex.Forms
{
    /// <summary>
    /// Tells that a module filter by keyword matched no module.
    /// </summary>
    public class NoModulesFoundByKeyword : MessageDialog
    {
        public NoModulesFoundByKeyword()
            : base("Filter modules by keyword", "No modules were found.", "OK")
        {
        }
    }
}
