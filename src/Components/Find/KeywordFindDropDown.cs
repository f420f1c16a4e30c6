namespace ElveBex.Components.Find
{
    /// <summary>
    /// A find box for a keyword or translation text.
    /// </summary>
    public class KeywordFindDropDown : FindDropDownBase
    {
        public string Keyword => Text;

        protected override bool IsValidText(string text) => text.Length > 0;
    }
}
