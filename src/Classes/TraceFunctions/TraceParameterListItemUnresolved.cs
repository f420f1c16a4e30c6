/*
 * Tree node for a trace parameter that could not be resolved. It starts checked with empty data
 * and no value, and its tooltip shows "Data: ?". It uses the unresolved color, except that its
 * original color changes while it is unchecked.
 */
using System.Drawing;
using ElveBex.Classes.Functions.Helpers;

namespace ElveBex.Classes.TraceFunctions
{
  public class TraceParameterListItemUnresolved : TraceParameterListItem
  {
    public TraceParameterListItemUnresolved(string keyword)
      : base(true, 0, keyword, string.Empty, new byte[] { }, null, null)
    {
      ToolTipText = ToolTipTrim.ToString(Text) + System.Environment.NewLine + "Data: ?";
    }

    protected override Color GetOriginalForeColor()
    {
      return !Checked ? Constants.FunctionParameterOriginal : Constants.FunctionParameterUnresolved;
    }

    protected override Color GetCheckedForeColor()
    {
      return Constants.FunctionParameterUnresolved;
    }
  }
}
