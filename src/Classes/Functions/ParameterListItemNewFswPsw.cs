/*
 * Models an editable parameter item that carries a keyword, byte data and a value. It counts as
 * valid only when its data is non-null, its keyword is non-empty and it is not flagged as a
 * duplicate. The constructor builds the tooltip and colour once. After Keyword or IsDuplicate
 * changes, SetToolTipText and UpdateForeColor must be called again, or the node keeps showing its
 * old state.
 */
using ElveBex.Classes.Functions.Helpers;
using ElveBex.Classes.StringWriters.Helpers;
using System;

namespace ElveBex.Classes.Functions
{
	public class ParameterListItemNewFswPsw : ParameterListItem
	{
		public bool IsDuplicate { get; set; }

		public string Keyword { get { return _keyword; } set { _keyword = value; } }

		public string StringData { get; set; }

		public override bool IsValid
		{
			get
			{
				return IsValidData && IsValidKeyword && !IsDuplicate;
			}
		}

		public bool IsValidData
		{
			get
			{
				return Data != null;
			}
		}

		public bool IsValidKeyword
		{
			get
			{
				return !string.IsNullOrEmpty(Keyword);
			}
		}

		public ParameterListItemNewFswPsw(string keyword, byte[] data, string value)
			: base(0, keyword, string.Empty, data, value, null)
		{
			SetToolTipText();

			UpdateForeColor();
		}

		/// <summary>
		/// Four cases, one for each mix of keyword and data validity. A missing keyword shows
		/// &lt;empty&gt; in place of the text, and missing data shows "Data: invalid". When the
		/// data spans more than one row, "Data: " is followed by two line breaks and the value line
		/// is preceded by a blank line, so the block of rows stands apart.
		/// </summary>
		public void SetToolTipText()
		{
			if (IsValidKeyword && IsValidData)
			{
				DataRows dataRows = new DataRows(Data);

				ToolTipText = string.Format("{0}{1}Data: {2}{2}{3}", ToolTipTrim.ToString(Text),
					Environment.NewLine, dataRows.Count > 1 ? Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows));

				if (Value != null)
					ToolTipText += Environment.NewLine + (dataRows.Count > 1 ? Environment.NewLine : string.Empty) + "Value: " + Value;
			}
			else if (IsValidData)
			{
				DataRows dataRows = new DataRows(Data);

				ToolTipText = string.Format("<empty>{0}Data: {1}{1}{2}", Environment.NewLine,
					dataRows.Count > 1 ? Environment.NewLine : string.Empty, ToolTipTrim.ToString(dataRows));

				if (Value != null)
					ToolTipText += Environment.NewLine + (dataRows.Count > 1 ? Environment.NewLine : string.Empty) + "Value: " + Value;
			}
			else if (IsValidKeyword)
			{
				ToolTipText = ToolTipTrim.ToString(Text) + Environment.NewLine + "Data: invalid";

				if (Value != null)
					ToolTipText += Environment.NewLine + "Value: " + Value;
			}
			else
			{
				ToolTipText = "<empty>" + Environment.NewLine + "Data: invalid";

				if (Value != null)
					ToolTipText += Environment.NewLine + "Value: " + Value;
			}
		}

		/// <summary>
		/// A duplicate takes the same invalid colour as bad data, because every failed check makes
		/// IsValid false.
		/// </summary>
		public sealed override void UpdateForeColor()
		{
			SetForeColor(IsValid ? Constants.FunctionParameterNewFswPsw : Constants.FunctionParameterInvalid);
		}
	}
}
