using System.Collections.Generic;

namespace ElveBex.Classes.HexTraces
{
	/// <summary>
	/// An ordered list of 16-byte hex lines.
	/// </summary>
	public class HexTrace : List<HexTraceLine>
	{
	}
}
