using System;
using System.Text;

namespace ElveBex.Classes.Daten.Definitions
{
	/// <summary>
	/// Represents a <see cref="DatenDefinition" /> object.
	/// </summary>
	public class DatenDefinitionBuilder
	{
		/// <summary>
		/// Builds the definition.
		/// </summary>
		/// <param name="bytes">The bytes.</param>
		/// <param name="definitions">The definitions.</param>
		/// <returns><c>true</c> when next data is available, <c>false</c> when not.</returns>
		public static bool BuildDefinition(byte[] bytes, DatenDefinitions definitions)
		{
			// The index word sits at offset 1, after the leading byte of the record, and is read
			// in machine byte order by BitConverter.
			var index = BitConverter.ToUInt16(bytes, 1);

			// Only SIGNATURE1 to DATANAMES are added, with order verification on; any other
			// unknown index is skipped and parsing continues.
			if (index == DatenDefinitions.SIGNATURE1)
			{
				definitions.Add(new SIGNATURE1(index, bytes), true);
			}
			else if (index == DatenDefinitions.SIGNATURE2)
			{
				definitions.Add(new SIGNATURE2(index, bytes), true);
			}
			else if (index == DatenDefinitions.ID_NAME)
			{
				definitions.Add(new ID_NAME(index, bytes), true);
			}
			else if (index == DatenDefinitions.DATAFORMAT)
			{
				definitions.Add(new DATAFORMAT(index, bytes), true);
			}
			else if (index == DatenDefinitions.DATANAMES)
			{
				definitions.Add(new DATANAMES(index, bytes), true);
			}
			else if (index == DatenDefinitions.ENDOFDEFINITIONS)
			{
				// The end marker stops definition parsing and is not stored in the list.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds the definition.
		/// </summary>
		/// <param name="line">The line.</param>
		/// <param name="definitions">The definitions.</param>
		/// <returns><c>true</c> when next data is available, <c>false</c> when not.</returns>
		/// <exception cref="System.Exception">Invalid definition syntax. Not a valid disassembled DATEN file.</exception>
		public static bool BuildDefinition(string line, DatenDefinitions definitions)
		{
			// A line of exactly fifteen dashes closes the definitions in text form; it reports
			// true only if just the two signature entries were read, otherwise false.
			if (line == string.Empty.PadRight(15, '-'))
			{
				return definitions.Count == 2;
			}

			// A four-part split means an "id - name - format - names" line, which adds an ID_NAME,
			// DATAFORMAT and DATANAMES triple; a dash inside any value would break this count.
			var parts = line.Split('-');

			if (parts.Length == 4)
			{
				definitions.Add(new ID_NAME(parts[0].Trim(), parts[1].Trim()));
				definitions.Add(new DATAFORMAT(parts[2].Trim()));
				definitions.Add(new DATANAMES(parts[3].Trim()));
			}
			else
			{
				var parts2 = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);

				// Signature line form: "SIGNATURE : " then 14 hex digits for SIGNATURE1 and 2 hex
				// digits for SIGNATURE2.
				if ((parts2.Length == 3) && (parts2[0] == "SIGNATURE") && (parts2[1].Length == 14) && (parts2[2].Length == 2))
				{
					var data = new string[7];

					for (var i = 0; i < data.Length; i++)
					{
						// Pair i covers characters 2i and 2i+1, for example i = 3 takes characters
						// 6 and 7.
						data[i] = parts2[1].Substring(i * 2, 2);
					}

					// These adds skip verification, so the text path does not check ordering.
					definitions.Add(new SIGNATURE1(data));
					definitions.Add(new SIGNATURE2(new[] { parts2[2] }));
				}
				else
				{
					throw new Exception("Invalid definition syntax. Not a valid disassembled DATEN file.");
				}
			}

			return true;
		}

		/// <summary>
		/// Strips the data format.
		/// </summary>
		/// <param name="dataFormat">The data format.</param>
		/// <returns>A stripped data format where all characters were removed which are not containd in "BLSWA"</returns>
		public static string StripDataFormat(string dataFormat)
		{
			var sb = new StringBuilder();

			foreach (var c in dataFormat)
			{
				// Only A, B, L, S and W are kept; for example "S,B,S" becomes "SBS".
				if ((c == 'A') || (c == 'B') || (c == 'L') || (c == 'S') || (c == 'W'))
				{
					sb.Append(c);
				}
			}

			return sb.ToString();
		}
	}
}
