using System;
using System.Globalization;

namespace ElveBex.Classes.Daten.Definitions.Helpers
{
	/// <summary>
	/// Code helper for conversions of <see cref="byte" />.
	/// </summary>
	public struct Byte
	{
		/// <summary>
		/// Converts a <see cref="byte" />[] to its <see cref="byte" /> representation.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <param name="offset">The offset.</param>
		/// <returns>The offset based on the byte value.</returns>
		public static byte ToValue(byte[] bytes, ref int offset)
		{
			// Returns the byte at offset and then moves offset forward by one; past the end, array
			// indexing throws.
			return bytes[offset++];
		}

		/// <summary>
		/// Converts a <see cref="string" /> to its <see cref="byte" /> representation.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>The <see cref="byte" />.</returns>
		/// <exception cref="System.Exception">"{data}" is not a valid byte.</exception>
		public static byte ToValue(string data)
		{
			byte byteValue;

			// Parsed as hex only, so "FF" gives 255 and a "0x" prefix is rejected.
			if (byte.TryParse(data, NumberStyles.HexNumber, null, out byteValue))
			{
				return byteValue;
			}

			throw new Exception($"\"{data}\" is not a valid byte.");
		}

		/// <summary>
		/// Converts a <see cref="byte" /> to its <see cref="string" /> representation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The <see cref="string" />.</returns>
		public static string ToString(byte value)
		{
			// Always two uppercase hex digits, for example 10 becomes "0A".
			return value.ToString("X2");
		}

		/// <summary>
		/// Converts a <see cref="byte" /> to its <see cref="byte" />[] representation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The <see cref="byte" />[].</returns>
		public static byte[] ToBytes(byte value)
		{
			return new[] { value };
		}
	}
}
