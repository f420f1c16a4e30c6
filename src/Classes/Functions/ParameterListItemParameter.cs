/*
 * Tooltip and validity state for a function parameter node: the tooltip lists the trimmed text,
 * the options if requested, the data rows and the value, while the duplicate and erroneous flags
 * set the fore color.
 */
using System;
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Functions {
    public class ParameterListItemParameter : ParameterListItem {

        public ParameterListItemParameter(ushort identifier, string keyword, string translation, byte[] data, string value, string options, bool useOptions) : base(identifier, keyword, translation, data, value, options) {
            SetToolTipText(useOptions);
        }

        public void SetToolTipText(bool useOptions) {
            var dataRows = new DataRows(Data);
            // The conditional newline appears twice, so with more than one data row the rows start
            // after a blank line under "Data: "; a single row stays on the same line.
            ToolTipText = useOptions ? string.Format("{0}{1}Options: {2}{1}Data: {3}{3}{4}", ToolTipTrim.ToString(Text), Environment.NewLine, ElveBex.Classes.StringWriters.Helpers.Option.ToString(Options, true), dataRows.Count > 1 ? Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows)) : string.Format("{0}{1}Data: {2}{2}{3}", ToolTipTrim.ToString(Text), Environment.NewLine, dataRows.Count > 1 ? Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows));
            // The value line is added only when Value is set, again set off by a blank line when
            // several data rows precede it.
            if (Value != null) ToolTipText += Environment.NewLine + (dataRows.Count > 1 ? Environment.NewLine : string.Empty) + "Value: " + Value;
        }

        public bool IsDuplicate { get; private set; }

        public bool IsErroneous { get; private set; }

        /// <summary>
        /// The color is recomputed only when the flag actually changes.
        /// </summary>
        public void SetDuplicate(bool duplicate) {
            if (IsDuplicate != duplicate) {
                IsDuplicate = duplicate;
                UpdateForeColor();
            }
        }

        public void SetIsErroneous(bool erroneous) {
            if (IsErroneous != erroneous) {
                IsErroneous = erroneous;
                UpdateForeColor();
            }
        }

        public override bool IsValid {
            get {
                return !IsErroneous && !IsDuplicate;
            }
        }

        public override void UpdateForeColor() {
            SetForeColor(IsValid ? Constants.FunctionParameterOriginal : Constants.FunctionParameterInvalid);
        }
    }

}
