/*
 * Difference list entry wrapping an unoccupied trace item. Apart from passing constructor
 * arguments to the base, it only changes the node font to bold italic.
 */
using System.Drawing;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
  public class DifferenceFunctionListItemUnoccupied : DifferenceFunctionListItemMask
  {
    public DifferenceFunctionListItemUnoccupied(TraceFunctionListItemUnoccupied traceFunctionListItemUnoccupied, bool second) : base(traceFunctionListItemUnoccupied, second)
    {
    }

    public DifferenceFunctionListItemUnoccupied(TraceFunctionListItemUnoccupied traceFunctionListItemUnoccupied, DifferenceParameterList differenceParameterList) : base(traceFunctionListItemUnoccupied, differenceParameterList)
    {
    }

    /// <summary>
    /// Eigenschaft des Nodes.
    /// </summary>
    /// <returns>Eigenschaft.</returns>
    protected override FontStyle GetNodeFontStyle()
    {
      // Same combined flag value as the property and unknown entries, so these node kinds share
      // one font style.
      return FontStyle.Bold | FontStyle.Italic;
    }
  }
}
