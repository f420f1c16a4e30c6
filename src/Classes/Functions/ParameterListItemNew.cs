/*
 * A user-added function parameter entry whose keyword and data may still be missing. The
 * constructor builds the tooltip and then the text color from the current state. IsValid also
 * depends on Keyword and IsDuplicate, which are set later, and neither tooltip nor color is
 * recomputed here when those change. So SetToolTipText and UpdateForeColor have to be called again
 * after such changes.
 */
using System;
using ElveBex.Classes.StringWriters.Helpers;
using DataRows = ElveBex.Classes.StringWriters.Helpers.DataRows;
using ElveBex.Classes.Functions.Helpers;

namespace ElveBex.Classes.Functions
{
    public class ParameterListItemNew : ParameterListItem
    {
        public ParameterListItemNew(byte[] data, string value)
            : base(0, "new_parameter", string.Empty, data, value, null)
        {
            this.SetToolTipText();
            this.UpdateForeColor();
        }
             
        public void SetToolTipText()
        {

            // Picks one of four layouts from whether the keyword and the data are present; a
            // missing keyword shows "<empty>" instead of the text.
            if (IsValidKeyword && IsValidData)
            {
                DataRows dataRows = new DataRows(Data);
                // With more than one data row, the {2} slot adds two line breaks so the rows start
                // below the "Data:" label; a single row stays on the label line.
                ToolTipText = string.Format("{0}{1}Data: {2}{2}{3}", ToolTipTrim.ToString(Text), Environment.NewLine, (dataRows.Count > 1) ? Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows));
                if (Value != null) ToolTipText += string.Format("{0}{1}Value: {2}", Environment.NewLine, (dataRows.Count > 1) ? Environment.NewLine : string.Empty, Value);
            }
            else if (IsValidData)
            {
                DataRows dataRows = new DataRows(Data);
                ToolTipText = string.Format("<empty>{0}Data: {1}{1}{2}", Environment.NewLine, (dataRows.Count > 1) ? Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows));
                if (Value != null) ToolTipText += string.Format("{0}{1}Value: {2}", Environment.NewLine, (dataRows.Count > 1) ? Environment.NewLine : string.Empty, Value);
            }
            else

                if (IsValidKeyword)
                {
                    // Without data there are no rows to format, so the value line follows without
                    // the extra break.
                    ToolTipText = string.Format("{0}{1}Data: invalid", ToolTipTrim.ToString(Text), Environment.NewLine);
                    if (Value != null) ToolTipText += string.Format("{0}Value: {1}", Environment.NewLine, Value);
                }

                else
                {
                    ToolTipText = string.Format("<empty>{0}Data: invalid", Environment.NewLine);
                    if (Value != null) ToolTipText += string.Format("{0}Value: {1}", Environment.NewLine, Value);
                }

        }

        public override void UpdateForeColor()
        {
            this.SetForeColor(IsValid ? Constants.FunctionParameterNewFswPsw : Constants.FunctionParameterInvalid);
        }

        // Extensions of tree node item
        public bool IsDuplicate { get; set; }

        // Extensions of list item

        public string Keyword
        {
            get { return this._keyword; }
            set { this._keyword = value; }
        }

        public string StringData { get; set; }

        // Custom properties
        public override bool IsValid
        {
            // A duplicate entry counts as invalid even when both keyword and data are present.
            get { return IsValidData && IsValidKeyword && !IsDuplicate; }
        }

        public bool IsValidData
        {
            get { return (this.Data != null); }
        }

        public bool IsValidKeyword
        {
            get { return !(string.IsNullOrEmpty(this.Keyword)); }
        }
    }
}
