namespace ElveBex.Components.Find
{
    /// <summary>
    /// A find box for an order option name.
    /// </summary>
    public class OrderOptionFindDropDown : FindDropDownBase
    {
        public string OrderOption => Text;

        protected override bool IsValidText(string text) => text.Length > 0;
    }
}
