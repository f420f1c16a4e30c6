/*
 * Trace parameter item that always shows a check box and draws its tree node in italics. One
 * constructor builds a checked entry with identifier 0 and lowercased placeholder keyword and
 * translation from raw data and a value, and composes its tooltip. The other constructor takes
 * every field, including the tooltip, and Clone uses it.
 */
using System;
using System.Drawing;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.TraceFunctions
{
  #region TraceParameterListItemCustom
  public class TraceParameterListItemCustom : TraceParameterListItem
  {
    #region Constructor

    public TraceParameterListItemCustom(Byte[] data, String value)
      : base(true, 0, String.Format(@"<{0}>", "Tatsächlich".ToLowerInvariant()), String.Format(@"<{0}>", "Actual".ToLowerInvariant()), data, value, null)
    {
      ShowCheckBox = true;

      DataRows dataRows = new DataRows(Data);
      // The tooltip is the text followed by a Data line with the data rows; with more than one
      // row, an extra line break goes before the rows and before the Value line, so multi-row data
      // starts on its own line.
      ToolTipText = String.Format(@"{0}{1}Data: {2}{2}{3}", ToolTipTrim.ToString(Text), Environment.NewLine, dataRows.Count > 1 ? Environment.NewLine : String.Empty, ToolTipTrim.ToString(dataRows));
      if (Value != null)
        ToolTipText += Environment.NewLine + (dataRows.Count > 1 ? Environment.NewLine : String.Empty) + "Value: " + Value;
    } // TraceParameterListItemCustom ()

    public TraceParameterListItemCustom(Boolean isChecked, UInt16 identifier, String keyword, String translation, Byte[] data, String value, String options, String toolTipText)
      : base(isChecked, identifier, keyword, translation, data, value, options)
    {
      ShowCheckBox = true;

      ToolTipText = toolTipText;
    } // TraceParameterListItemCustom ()

    #endregion

    #region TreeNode members

    protected override FontStyle GetNodeFontStyle()
    {
      return FontStyle.Italic;
    } // GetNodeFontStyle ()

    #endregion

    #region Clone members

    public override Object Clone()
    {
      // Passes the current ToolTipText, so the clone keeps the tooltip instead of recomputing it
      // from the data.
      return new TraceParameterListItemCustom(Checked, Identifier, Keyword, Translation, Data, Value, Options, ToolTipText);
    } // Clone ()

    #endregion
  } // TraceParameterListItemCustom
  #endregion
}
