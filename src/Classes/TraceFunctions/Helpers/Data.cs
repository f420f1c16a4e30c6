/*
 * Provides byte-array helpers for trace data: comparing arrays, joining bytes with commas in a
 * chosen numeral system, and parsing text into bytes that are checked against per-byte masks.
 */
namespace ElveBex.Classes.TraceFunctions.Helpers
{
	public struct Data
	{
		/// <summary>
		/// A null on either side counts as unequal, even when both are null.
		/// </summary>
		public static bool Equals(byte[] data1, byte[] data2)
		{
			if (data1 == null || data2 == null || data1.Length != data2.Length)
				return false;

			for (int i = 0; i < data1.Length; i++)
				if (data1[i] != data2[i])
					return false;

			return true;
		}

		public static string ToString(byte[] value, NumeralSystems numeralSystem)
		{
			if (value != null)
			{
				System.Text.StringBuilder result = new System.Text.StringBuilder();

				for (int i = 0; i < value.Length; i++)
				{
					if (i != 0)
						result.Append(',');

					result.Append(NumeralConversion.ToString(value[i], numeralSystem));
				}

				return result.ToString();
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// Accepts values separated by spaces or commas. For hex it also accepts one unbroken run
		/// of exactly two digits per byte; for example, length 3 and "0A1B2C" split into 0A, 1B and
		/// 2C. Returns null for a wrong count or any part that does not parse.
		/// </summary>
		public static byte[] GetValidData(string value, byte[] mask, ushort length, NumeralSystems numeralSystem)
		{
			if (value != null)
			{
				value = value.Trim();
				if (value.Length >= length - 1)
				{
					value = value.Trim();

					string[] parts = value.Split(new[] { ' ', ',' }, System.StringSplitOptions.RemoveEmptyEntries);

					string[] source = parts;

					//	Support only of bytes as HEX values combined in a single string without space separator
					if (parts.Length != length && numeralSystem == NumeralSystems.Hexadecimal && source.Length == 1 && value.Length == length * 2)
					{
						parts = new string[length];

						for (int i = 0; i < length; i++)
							parts[i] = value.Substring(i * 2, 2);
					}

					if (parts.Length == length)
					{
						byte[] result = new byte[length];

						for (int i = 0; i < length; i++)
						{
							byte part;
							if (!NumeralConversion.TryParseByte(parts[i], numeralSystem, out part))
								return null;

							result[i] = part;
						}

						return GetValidData(result, mask, length);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Checks each byte against the allowed maximum that Mask.ShiftMask derives from its mask.
		/// A two-byte mask applies its first entry at even positions and its second entry at odd
		/// positions. When the second mask byte is zero, each pair is read swapped. The same array
		/// is returned, not a copy.
		/// </summary>
		public static byte[] GetValidData(byte[] value, byte[] mask, ushort length)
		{
			if (value != null && value.Length == length)
			{
				byte[] allowedBits = new byte[mask.Length];

				for (int m = 0; m < mask.Length; m++)
					allowedBits[m] = ElveBex.Classes.StringWriters.Helpers.Mask.ShiftMask(mask[m]);

				bool reverse = mask.Length == 2 && mask[1] == 0;

				for (int d = 0; d < value.Length; d++)
				{
					byte bx = value[d + (reverse ? (d % 2 == 0 ? 1 : -1) : 0)];

					if (bx > allowedBits[mask.Length == 2 && d % 2 != 0 ? 1 : 0])
						return null;
				}

				return value;
			}

			return null;
		}
	}
}
