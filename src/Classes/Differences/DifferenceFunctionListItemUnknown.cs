/*
 * Difference list entry for a trace item of unknown kind. Its node is drawn in bold italic, in the
 * unresolved-parameter colour from Constants.
 */
using System.Drawing;
using ElveBex.Classes.TraceFunctions;

namespace ElveBex.Classes.Differences
{
  public class DifferenceFunctionListItemUnknown : DifferenceFunctionListItemMask
  {
    public DifferenceFunctionListItemUnknown(TraceFunctionListItemUnknown traceFunctionListItemUnknown, bool second) : base(traceFunctionListItemUnknown, second)
    {
    }

    public DifferenceFunctionListItemUnknown(TraceFunctionListItemUnknown traceFunctionListItemUnknown, DifferenceParameterList differenceParameterList) : base(traceFunctionListItemUnknown, differenceParameterList)
    {
    }

    /// <summary>
    /// Overrides the base update so that every call resets the fore colour to GetOriginalForeColor,
    /// which here is Constants.FunctionParameterUnresolved.
    /// </summary>
    public override void UpdateForeColor()
    {
      SetForeColor(GetOriginalForeColor());
    }

    /// <summary>
    /// Farben des nicht gefundenen Markers.
    /// </summary>
    /// <returns>Farbwert.</returns>
    protected override Color GetOriginalForeColor()
    {
      return Constants.FunctionParameterUnresolved;
    }

    /// <summary>
    /// Eigenschaft des Nodes.
    /// </summary>
    /// <returns>Eigenschaft.</returns>
    protected override FontStyle GetNodeFontStyle()
    {
      // Bold and Italic are combined as flags, the same style the property and unoccupied entries
      // use.
      return FontStyle.Bold | FontStyle.Italic;
    }
  }
}
