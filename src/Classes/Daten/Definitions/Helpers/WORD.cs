using System;
using System.Globalization;

namespace ElveBex.Classes.Daten.Definitions.Helpers
{
	/// <summary>
	/// Code helper for conversions of <see cref="System.Int16" />.</summary>
	public struct Word
	{
		/// <summary>
		/// Converts a <see cref="byte" />[] to its <see cref="System.Int16" /> representation.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <param name="offset">The offset.</param>
		/// <returns>The offset based on the string value.</returns>
		public static ushort ToValue(byte[] bytes, ref int offset)
		{
			// Reads two bytes in machine byte order and moves offset forward by two.
			var value = BitConverter.ToUInt16(bytes, offset);
			offset += 2;

			return value;
		}

		/// <summary>
		/// Converts a <see cref="string" /> to its <see cref="System.Int16" /> representation.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>The <see cref="System.Int16" />.</returns>
		/// <exception cref="System.Exception">"{data}" is not a valid word.</exception>
		public static ushort ToValue(string data)
		{
			ushort shortValue;

			// Parsed as hex, so "FFFF" gives 65535; values over four digits overflow and throw.
			if (ushort.TryParse(data, NumberStyles.HexNumber, null, out shortValue))
			{
				return shortValue;
			}

			throw new Exception($"\"{data}\" is not a valid word.");
		}

		/// <summary>
		/// Converts a <see cref="ushort" /> to its <see cref="string" /> representation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The <see cref="string" />.</returns>
		public static string ToString(ushort value)
		{
			// Always four uppercase hex digits, for example 0x0300 becomes "0300".
			return value.ToString("X4");
		}

		/// <summary>
		/// Converts a <see cref="ushort" /> to its <see cref="byte" />[] representation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The <see cref="byte" />[].</returns>
		public static byte[] ToBytes(ushort value)
		{
			// Byte order follows BitConverter, which matches the reader in ToValue.
			var wordBytes = BitConverter.GetBytes(value);
			return wordBytes;
		}
	}
}
