/*
 * Tree node for a user-entered nettodata value. It starts unchecked with a bracketed lower-case
 * keyword and is drawn in italics. It uses the invalid color when IsValid is false, and its
 * tooltip shows the data and the optional value text.
 */
using System.Drawing;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.TraceFunctions
{
  public class TraceParameterListItemNewNettodata : TraceParameterListItem
  {
    public TraceParameterListItemNewNettodata(byte[] data, string value)
      : base(false, 0, $"<{"Benutzerdefinierte".ToLowerInvariant()}>", $"<{"Custom".ToLowerInvariant()}>", data, value, null)
    {
      SetToolTipText();
    }

    /// <summary>
    /// Reads Data and Value on each call, so calling it again rebuilds the tooltip. When there is
    /// more than one data row, blank lines set the rows apart from the Data label and from the
    /// value line. An invalid node shows "Data: invalid" instead.
    /// </summary>
    public void SetToolTipText()
    {
      if (IsValid)
      {
        var dataRows = new DataRows(Data);
        var dataSeparator = dataRows.Count > 1 ? System.Environment.NewLine : string.Empty;

        ToolTipText = $"{ToolTipTrim.ToString(Text)}{System.Environment.NewLine}Data: {dataSeparator}{dataSeparator}{ToolTipTrim.ToString(dataRows)}";

        if (Value != null)
        {
          ToolTipText = ToolTipText + System.Environment.NewLine + (dataRows.Count > 1 ? System.Environment.NewLine : string.Empty) + "Value: " + Value;
        }
      }
      else
      {
        ToolTipText = ToolTipTrim.ToString(Text) + System.Environment.NewLine + "Data: invalid";

        if (Value != null)
        {
          ToolTipText = ToolTipText + System.Environment.NewLine + "Value: " + Value;
        }
      }
    }

    protected override FontStyle GetNodeFontStyle()
    {
      return FontStyle.Italic;
    }

    protected override Color GetCheckedForeColor()
    {
      return !IsValid ? Constants.FunctionParameterInvalid : Constants.FunctionParameterNewNettodata;
    }

    public string StringData { get; set; }

    /// <summary>
    /// Data counts as valid whenever it is not null, including an empty array.
    /// </summary>
    public override bool IsValidData => Data != null;
  }
}
