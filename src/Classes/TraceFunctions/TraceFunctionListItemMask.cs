/*
 * Trace tree node for a function whose parameters are matched through a byte mask. It keeps that
 * mask for the writers and builds the node's hover text.
 */
using ElveBex.Classes.Functions;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.TraceFunctions
{
  public class TraceFunctionListItemMask : TraceFunctionListItem
  {
    /// <summary>
    /// Copies position, identity and tooltip from an existing function item; Mask refers to the
    /// same array as the source item.
    /// </summary>
    public TraceFunctionListItemMask(bool isChecked, FunctionListItemMask functionListItemMask)
      : base(isChecked, functionListItemMask.Block, functionListItemMask.Address, functionListItemMask.Length, functionListItemMask.Identifier, functionListItemMask.Keyword, functionListItemMask.Translation)
    {
      Mask = functionListItemMask.Mask;
      ToolTipText = functionListItemMask.ToolTipText;
    }

    /// <summary>
    /// Builds the tooltip from the node text, the block address, the length and the mask.
    /// </summary>
    public TraceFunctionListItemMask(bool isChecked, uint block, uint address, ushort length, byte[] mask, ushort identifier, string keyword, string translation)
      : base(isChecked, block, address, length, identifier, keyword, translation)
    {
      Mask = mask;
      ToolTipText = ToolTipTrim.ToString(Text) + System.Environment.NewLine + "Address: " + BlockAddress.ToString(block, address) + "        " + "Length: " + StringWriters.Helpers.Length.ToString(Length) + "        " + "Mask: " + StringWriters.Helpers.Mask.ToString(Mask, true);
    }

    public byte[] Mask { get; }

    /// <summary>
    /// Formats the block address, the keyword and the number of child nodes.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0}, {1} (Count={2})", BlockAddress.ToString(Block, Address), Keyword, Nodes.Count);
    }
  }
}
