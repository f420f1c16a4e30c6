/*
 * Models a trace parameter node for a new FSW/PSW entry. It is built either by copying a
 * ParameterListItemNewFswPsw or from a bare keyword, data bytes and value. Validity requires
 * non-null data, a non-empty keyword and a false IsDuplicate, and it decides the fore color.
 * SetToolTipText checks the keyword and data separately to choose one of four tooltip layouts.
 */
using System;
using System.Drawing;
using ElveBex.Classes.Functions;
using ElveBex.Classes.StringWriters.Helpers;
using ElveBex.Components.TraceEditor;
using ElveBex.Classes.FileWriters;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceParameterListItemNewFswPsw : TraceParameterListItem
    {
        /// <summary>
        /// Copies the duplicate flag, the keyword, the string data and the tooltip text from the
        /// source after the base call. The tooltip is taken as it stands and is not rebuilt by
        /// SetToolTipText.
        /// </summary>
        public TraceParameterListItemNewFswPsw(bool isChecked, ParameterListItemNewFswPsw parameterListItemNewFswPsw)
            : base(isChecked, parameterListItemNewFswPsw.Identifier, parameterListItemNewFswPsw.Keyword, parameterListItemNewFswPsw.Translation, parameterListItemNewFswPsw.Data, parameterListItemNewFswPsw.Value, parameterListItemNewFswPsw.Options)
        {
            IsDuplicate = parameterListItemNewFswPsw.IsDuplicate;
            Keyword = parameterListItemNewFswPsw.Keyword;
            StringData = parameterListItemNewFswPsw.StringData;
            ToolTipText = parameterListItemNewFswPsw.ToolTipText;
        }

        /// <summary>
        /// Creates an unchecked node with identifier 0, an empty translation and no options. It
        /// then builds the tooltip and color from the given data, so the node shows its validity as
        /// soon as it is created.
        /// </summary>
        public TraceParameterListItemNewFswPsw(string keyword, byte[] data, string value)
            : base(false, 0, keyword, string.Empty, data, value, null)
        {
            SetToolTipText();
            UpdateForeColor();
        }

        public void SetToolTipText()
        {
            // Chooses between four layouts: both keyword and data valid, only data valid, only
            // keyword valid, or neither. A missing keyword shows as "<empty>", and null data shows
            // as "Data: invalid".
            if (IsValidKeyword && IsValidData)
            {
                DataRows dataRows = new DataRows(Data);
                // With more than one data row, two newlines follow "Data: " and one extra precedes
                // "Value:". For example, one row gives "KEY", then "Data: 01 02", then "Value: 3";
                // several rows put a blank line before the rows and another before Value.
                string dataNewLine = dataRows.Count > 1 ? Environment.NewLine : string.Empty;

                ToolTipText = $"{Functions.Helpers.ToolTipTrim.ToString(Text)}{Environment.NewLine}Data: {dataNewLine}{dataNewLine}{Functions.Helpers.ToolTipTrim.ToString(dataRows)}";

                if (Value != null)
                {
                    ToolTipText = ToolTipText + Environment.NewLine + dataNewLine + "Value: " + Value;
                }
            }
            else if (IsValidData)
            {
                DataRows dataRows = new DataRows(Data);
                string dataNewLine = dataRows.Count > 1 ? Environment.NewLine : string.Empty;

                ToolTipText = $"<empty>{Environment.NewLine}Data: {dataNewLine}{dataNewLine}{Functions.Helpers.ToolTipTrim.ToString(dataRows)}";

                if (Value != null)
                {
                    ToolTipText = ToolTipText + Environment.NewLine + dataNewLine + "Value: " + Value;
                }
            }
            else if (IsValidKeyword)
            {
                // Without valid data no DataRows is built, so the extra spacing for multi-row data
                // never applies here.
                ToolTipText = Functions.Helpers.ToolTipTrim.ToString(Text) + Environment.NewLine + "Data: invalid";

                if (Value != null)
                {
                    ToolTipText = ToolTipText + Environment.NewLine + "Value: " + Value;
                }
            }
            else
            {
                ToolTipText = "<empty>" + Environment.NewLine + "Data: invalid";

                if (Value != null)
                {
                    ToolTipText = ToolTipText + Environment.NewLine + "Value: " + Value;
                }
            }
        }

        public sealed override void UpdateForeColor()
        {
            // Uses the new-parameter color only when IsValid holds, so a duplicate shows the
            // invalid color even when both its keyword and data are present.
            SetForeColor(IsValid ? Constants.FunctionParameterNewFswPsw : Constants.FunctionParameterInvalid);
        }

        /// <summary>
        /// Taken from the source item in the copy constructor and not computed here; a true value
        /// makes IsValid false.
        /// </summary>
        public bool IsDuplicate
        {
            get;
            set;
        }

        /// <summary>
        /// Declared with new, so it hides the base member. Code holding this node through a
        /// base-typed reference does not use this accessor.
        /// </summary>
        new public string Keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        /// <summary>
        /// Applies the same rule as UpdateForeColor: the new-parameter color when valid, and the
        /// invalid color otherwise.
        /// </summary>
        protected override Color GetCheckedForeColor()
        {
            return IsValid ? Constants.FunctionParameterNewFswPsw : Constants.FunctionParameterInvalid;
        }

        public string StringData
        {
            get;
            set;
        }

        public override bool IsValid
        {
            get { return IsValidData && IsValidKeyword && !IsDuplicate; }
        }

        /// <summary>
        /// Any non-null array counts as valid data, including an empty one.
        /// </summary>
        public override bool IsValidData
        {
            get { return Data != null; }
        }

        public bool IsValidKeyword
        {
            // A null or empty keyword is invalid.
            get { return !string.IsNullOrEmpty(Keyword); }
        }
    }
}
