/*
 * A user-added trace parameter entry labeled "<benutzerdefinierte>" and "<custom>", which the
 * constructor lowercases, and drawn in italics. It counts as valid whenever it has data. Both the
 * tooltip and the checked text color follow that rule. The constructor builds the tooltip through
 * the public SetToolTipText.
 */
using System;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceParameterListItemNew : TraceParameterListItem
    {
        #region Public ListItems and TreeNodes
        public TraceParameterListItemNew(
            byte[] data, string value)
            : base(
                false,
                0,
                "<" + "Benutzerdefinierte".ToLowerInvariant() + ">",
                "<" + "Custom".ToLowerInvariant() + ">",
                data,
                value,
                null)
        {
            this.SetToolTipText();
        }

        public void SetToolTipText()
        {
            if (IsValid)
            {
                var dataRows = new DataRows(Data);
                // As for new function parameters, more than one data row inserts two line breaks
                // before the rows and one before the value.
                this.ToolTipText = string.Format("{0}{1}Data: {2}{2}{3}", ToolTipTrim.ToString(this.Text), Environment.NewLine, (dataRows.Count > 1) ? Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows));
                if (Value != null) this.ToolTipText += string.Format("{0}{1}Value: {2}", Environment.NewLine, (dataRows.Count > 1) ? Environment.NewLine : string.Empty, this.Value);
            }
            else
            {
                // Invalid here means Data is null, so no rows are formatted.
                this.ToolTipText = string.Format("{0}{1}Data: invalid", ToolTipTrim.ToString(this.Text), Environment.NewLine);
                if (this.Value != null) this.ToolTipText += string.Format("{0}Value: {1}", Environment.NewLine, this.Value);
            }
        }

        protected override System.Drawing.FontStyle GetNodeFontStyle()
        {
            return System.Drawing.FontStyle.Italic;
        }

        protected override System.Drawing.Color GetCheckedForeColor()
        {
            // A checked entry shows the invalid color until Data is set.
            return !IsValid ? Constants.FunctionParameterInvalid : Constants.FunctionParameterNewNettodata;
        }
        #endregion

        // Extensions of list item

        public string StringData { get; set; }

        // Custom properties
        public override bool IsValid
        {
            get { return !(this.Data == null); }
        }
    }
}
