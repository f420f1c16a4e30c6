/*
 * Builds a function list item shown as a group. It passes zero as the base's fourth argument,
 * gives the node a tooltip with its trimmed text, block address and length, and draws the node in
 * italic underlined type.
 */
using ElveBex.Classes.StringWriters.Helpers;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Classes.Functions
{
	public class FunctionListItemGroup : FunctionListItem
	{
		public FunctionListItemGroup(uint[] block, uint address, ushort length, string keyword, string translation)
			: base(block, address, length, 0, keyword, translation)
		{
			// The address line is written from the raw block and address values, while the length
			// line uses the Length value the base keeps.
			ToolTipText = Helpers.ToolTipTrim.ToString(Text) + Environment.NewLine + "Address: " +
				BlockAddress.ToString(block, address) + "        Length: " + ElveBex.Classes.StringWriters.Helpers.Length.ToString(Length);
		}

		protected override FontStyle GetNodeFontStyle()
		{
			return FontStyle.Italic | FontStyle.Underline;
		}
	}
}
