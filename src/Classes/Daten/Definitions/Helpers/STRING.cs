using System.Text;

namespace ElveBex.Classes.Daten.Definitions.Helpers
{
	/// <summary>
	/// Code helper for conversions of <see cref="string" />.</summary>
	public struct String
	{
		/// <summary>
		/// Converts a <see cref="byte" />[] to its <see cref="string" /> representation.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <param name="offset">The offset.</param>
		/// <returns>The offset based on the string value.</returns>
		public static string ToValue(byte[] bytes, ref int offset)
		{
			// If no zero byte follows offset, length stays 0, so an empty string is returned.
			var length = 0;

			for (var i = offset; i < bytes.Length; i++)
			{
				if (bytes[i] == 0x0)
				{
					length = i - offset;
					break;
				}
			}

			// Code page 437 is used both here and in ToBytes so that text round-trips
			// consistently.
			var value = Encoding.GetEncoding(437).GetString(bytes, offset, length);
			// The +1 skips the terminating zero, for example "AB\0" at offset 3 leaves offset at
			// 6.
			offset += length + 1;

			return value;
		}

		/// <summary>
		/// Converts a <see cref="string" /> to its <see cref="string" /> representation.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>The <see cref="string" />.</returns>
		public static string ToValue(string data)
		{
			return data;
		}

		/// <summary>
		/// Converts a <see cref="string" /> to its <see cref="string" /> representation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The <see cref="string" />.</returns>
		public static string ToString(string value)
		{
			return value;
		}

		/// <summary>
		/// Converts a <see cref="string" /> to its <see cref="byte" />[] representation.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The <see cref="byte" />[].</returns>
		public static byte[] ToBytes(string value)
		{
			// A single zero byte is appended as the terminator that ToValue looks for.
			return DatenByte.Merge(Encoding.GetEncoding(437).GetBytes(value), new byte[1]);
		}
	}
}
