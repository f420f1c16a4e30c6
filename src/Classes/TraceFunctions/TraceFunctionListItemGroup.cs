/*
 * Wraps a FunctionListItemGroup as an unchecked trace tree node and copies its block, address,
 * length, keyword, translation and tooltip. The node shows no checkbox. It always keeps its
 * original fore color and is drawn in italic, underlined type.
 */
using System.Drawing;
using ElveBex.Classes.Functions;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceFunctionListItemGroup : TraceFunctionListItem
    {
        /// <summary>
        /// The numeric base argument after the length is passed as 0. The item is created
        /// unchecked, with the remaining values taken from the function group.
        /// </summary>
        public TraceFunctionListItemGroup(FunctionListItemGroup functionListItemGroup)
            : base(false, functionListItemGroup.Block, functionListItemGroup.Address, functionListItemGroup.Length, 0, functionListItemGroup.Keyword, functionListItemGroup.Translation)
        {
            ShowCheckBox = false;
            ToolTipText = functionListItemGroup.ToolTipText;
        }

        public override void UpdateForeColor()
        {
            SetForeColor(GetOriginalForeColor());
        }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Italic | FontStyle.Underline;
        }
    }
}
