/*
 * Difference list entry wrapping a trace property item. It differs from its base only in drawing
 * its node in bold italic.
 */
using System.Drawing;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
  public class DifferenceFunctionListItemProperty : DifferenceFunctionListItemMask
  {
    public DifferenceFunctionListItemProperty(TraceFunctionListItemProperty traceFunctionListItemProperty, bool second) : base(traceFunctionListItemProperty, second)
    {
    }

    public DifferenceFunctionListItemProperty(TraceFunctionListItemProperty traceFunctionListItemProperty, DifferenceParameterList differenceParameterList) : base(traceFunctionListItemProperty, differenceParameterList)
    {
    }

    /// <summary>
    /// Eigenschaft des Nodes.
    /// </summary>
    /// <returns>Eigenschaft.</returns>
    protected override FontStyle GetNodeFontStyle()
    {
      // FontStyle is a flags enum, so OR-ing Bold and Italic gives one style with both.
      return FontStyle.Bold | FontStyle.Italic;
    }
  }
}
