/*
 * Models a hex view and renders it as text. A line holds 16 byte slots starting at its address,
 * and each slot is a list of mask entries that several functions can fill. ToString(rtf) writes an
 * eight-digit hex address and sixteen two-character cells. It can wrap them in RTF \cf and
 * \highlight codes, whose numbers index the colour table of the RTF document that receives the
 * text.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.HexTraces
{
	public class HexTraceLine : List<HexTraceLineByte>
	{
		public uint Address { get; }

		public HexTraceLine(uint address)
		{
			Address = address;

			// All 16 slots are created up front, so callers can index a byte directly with address
			// % 16.
			for (int i = 0; i < 16; i++)
				Add(new HexTraceLineByte());
		}

		public override string ToString()
		{
			return ToString(false);
		}

		public string ToString(bool rtf)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

			if (rtf)
				stringBuilder.Append(@"\cf1 ");

			stringBuilder.AppendFormat("{0:X8}:", Address);

			if (rtf)
				stringBuilder.Append(@"\cf0 ");

			// b records whether a highlight group is open. Adjacent selected bytes share one
			// group. The space before the first selected byte stays outside the group, and the
			// group closes before the space that precedes the next unselected byte.
			bool b = false;

			foreach (HexTraceLineByte byteMask in this)
			{
				if (rtf && b == true && byteMask.HasSelected == false)
				{
					b = false;
					stringBuilder.Append("}");
				}

				stringBuilder.Append(" ");

				if (rtf && b == false && byteMask.HasSelected == true)
				{
					b = true;
					stringBuilder.Append("{" + @"\highlight2" + " ");
				}

				stringBuilder.Append(byteMask.ToString(rtf));
			}

			if (rtf)
			{
				if (b)
					stringBuilder.Append("}");

				stringBuilder.Append(@"\par");
			}

			stringBuilder.AppendLine();

			return stringBuilder.ToString();
		}
	}

	public class HexTraceLineByte : List<HexTraceLineByteMask>
	{
		/// <summary>
		/// Looks up the entry for this exact mask value and creates it on first request, so each
		/// distinct mask appears at most once per byte.
		/// </summary>
		public HexTraceLineByteMask GetMask(byte mask)
		{
			HexTraceLineByteMask result = this.FirstOrDefault(m => m.Mask == mask);

			if (result == null)
				Add(result = new HexTraceLineByteMask(mask));

			return result;
		}

		public bool HasSelected
		{
			get
			{
				return this.Any(m => m.Selected);
			}
		}

		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>
		/// Adds up the masks and masked data of every non-empty entry, and a mask sum of 255 counts
		/// as complete. For example, masks 0xF0 and 0x0F together give 255, while 0xF0 alone gives
		/// an incomplete cell. Any invalid entry turns the whole cell into XX at once. A byte with
		/// no filled entry renders as two spaces.
		/// </summary>
		public string ToString(bool rtf)
		{
			byte mask = 0;
			byte data = 0;

			bool changed = false;

			foreach (HexTraceLineByteMask item in this)
			{
				if (item.Invalid)
					return Format("XX", rtf, true, false, false);

				if (!item.Empty)
				{
					mask += item.Mask;
					data += item.MaskedData;

					if (item.Changed)
						changed = true;
				}
			}

			if (mask == 0)
				return "  ";
			else
			{
				bool incomplete = !(mask == 255);

				return Format(data.ToString("X2"), rtf, false, changed, incomplete);
			}
		}

		/// <summary>
		/// Plain text gets no styling. The checks run in this order: invalid (bold), then changed
		/// and complete, then unchanged but incomplete (underlined), then changed and incomplete
		/// (underlined). An unchanged complete byte gets no group. Each case picks one of two
		/// highlight numbers, depending on whether any entry of the byte is selected.
		/// </summary>
		string Format(string text, bool rtf, bool invalid, bool changed, bool incomplete)
		{
			if (!rtf)
				return text;

			string backColor = string.Empty;

			if (invalid)
			{
				backColor += @"\b";
				backColor += @"\cf3";
				backColor += HasSelected ? @"\highlight5" : @"\highlight4";
			}
			else if (changed && !incomplete)
			{
				backColor += @"\cf6";
				backColor += HasSelected ? @"\highlight8" : @"\highlight7";
			}
			else if (!changed & incomplete)
			{
				backColor += @"\ul";
				backColor += @"\cf9";
				backColor += HasSelected ? @"\highlight11" : @"\highlight10";
			}
			else if (changed)
			{
				backColor += @"\ul";
				backColor += @"\cf12";
				backColor += HasSelected ? @"\highlight14" : @"\highlight13";
			}

			if (backColor != string.Empty)
				return "{" + backColor +  " " + text + "}";
			else
				return text;
		}
	}

	/// <summary>
	/// Holds one function's share of a byte: which bits it covers, its raw value, and the flags
	/// that decide the cell's styling.
	/// </summary>
	public class HexTraceLineByteMask
	{
		public byte Mask { get; }

		public byte Data { get; set; }

		public bool Changed { get; set; }

		public bool Selected { get; set; }

		public bool Empty { get; set; }

		public bool Invalid { get; set; }

		/// <summary>
		/// This is the value that the byte's ToString adds up, not the raw Data.
		/// </summary>
		public byte MaskedData
		{
			get
			{
				return ElveBex.Classes.StringWriters.Helpers.Mask.MaskByte(Data, Mask);
			}
		}

		public HexTraceLineByteMask(byte mask)
		{
			Mask = mask;
		}
	}
}
