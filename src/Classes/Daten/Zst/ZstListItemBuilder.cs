/*
 * Matches one ZST text line against a pattern and builds the list item its optional leading letter
 * selects, or returns null when the line does not match.
 */
using System.Text.RegularExpressions;

namespace ElveBex.Classes.Daten.Zst
{
	/// <summary>
	/// Represents a <see cref="ZstListItem" /> class.
	/// </summary>
	public class ZstListItemBuilder
	{
		/// <summary>
		/// Builds a zst object.
		/// </summary>
		/// <param name="line">The line.</param>
		public static ZstListItem BuildListItem(string line)
		{
			// The type letter and the date (N or V plus four digits) are optional; hex fields of
			// 8, 16 and 10 digits, then 1 and a // comment, are required.
			var regexZst = new Regex(@"^((?<type>A|E|H|T) )?(?<identifier>[0-9A-Z]+) +(?<date>(N|V)[0-9]{4})? +[0-9A-F]{8} [0-9A-F]{16} [0-9A-F]{10} 1.*?//(?<comment>.+)$");
			var match = regexZst.Match(line);

			if (match.Success)
			{
				var type = match.Groups["type"].Value;
				var identifier = match.Groups["identifier"].Value;
				var date = match.Groups["date"].Value;
				var comment = match.Groups["comment"].Value;

				switch (type)
				{
					case "A":
						return new AENDERUNG_SBSAAABW(identifier, date, comment);

					case "E":
						return new ERGAENZUNG_SBSAAABW(identifier, date, comment);

					case "H":
						return new HISTORIE_SBSAAABW(identifier, date, comment);

					// Like the untyped default, this item keeps no date.
					case "T":
						return new TEILENUMMER_SAAABW(identifier, comment);

					// An absent type group gives an empty string, so lines with no letter land
					// here.
					default:
						return new MONTAGEAUFTRAG_SAAABW(identifier, comment);
				}
			}

			return null;
		}
	}
}
