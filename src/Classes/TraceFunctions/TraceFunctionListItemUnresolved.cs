/*
 * Tree node for a trace function that matched no known function. It starts checked, has no block,
 * address or length, and gets one unresolved child per parameter keyword. Its tooltip shows
 * question marks and its text uses the unresolved color.
 */
using System.Drawing;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.FswPswNettodatas;

namespace ElveBex.Classes.TraceFunctions
{
  public class TraceFunctionListItemUnresolved : TraceFunctionListItem
  {
    public TraceFunctionListItemUnresolved(string keyword, FswPswParameterList parameterList)
      : base(true, 0, 0, 0, 0, keyword, string.Empty)
    {
      foreach (FswPswParameterListItem parameterListItem in parameterList)
      {
        Nodes.Add(new TraceParameterListItemUnresolved(parameterListItem.ParameterKeyword));
      }

      ToolTipText = ToolTipTrim.ToString(Text) + System.Environment.NewLine + "Address: ?        " + "Length: ?        " + "Mask: ?";
    }

    protected override Color GetOriginalForeColor()
    {
      return Constants.FunctionParameterUnresolved;
    }

    public override string ToString()
    {
      return $"{Keyword} (Count={Nodes.Count})";
    }
  }
}
