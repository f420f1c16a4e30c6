using System.Drawing;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// Grouping node of the difference list, with no parameters. It always shows its original
    /// color.
    /// </summary>
    public abstract class DifferenceFunctionListItemGroup : DifferenceFunctionListItem
    {
        protected DifferenceFunctionListItemGroup(TraceFunctionListItemGroup traceFunctionListItemGroup)
            : base(traceFunctionListItemGroup.Block, traceFunctionListItemGroup.Address, traceFunctionListItemGroup.Length, 0, traceFunctionListItemGroup.Keyword, traceFunctionListItemGroup.Translation)
        {
            ToolTipText = traceFunctionListItemGroup.ToolTipText;
        }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Italic | FontStyle.Underline;
        }
    }
}
