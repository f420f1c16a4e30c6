using System.Collections.Generic;
using System.Linq;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Components.TraceEditor;

namespace ElveBex.Classes.HexTraces
{
	/// <summary>
	/// An ordered list of 16-byte hex lines.
	/// </summary>
	public class HexTrace : List<HexTraceLine>
	{
		public HexTrace()
		{
		}

		/// <summary>
		/// Lays out the mask functions of a nettodata trace at their addresses: a checked function
		/// shows its checked parameter's bytes, the others empty slots; the selected node's function
		/// is marked.
		/// </summary>
		public HexTrace(TraceTreeNodeCollection nodes, TraceTreeNode selected)
		{
			var selectedFunction = selected as TraceFunctionListItemMask ?? selected?.Parent as TraceFunctionListItemMask;

			foreach (var function in nodes.OfType<TraceFunctionListItemMask>())
			{
				var parameter = function.Checked ? function.Nodes.OfType<TraceParameterListItem>().FirstOrDefault(item => item.Checked) : null;
				var invalid = parameter != null && (!parameter.IsValidData || parameter.Data.Length != function.Length);
				// Same byte order and masks as NettodataTraceFunctionListWriter: a two-byte mask whose
				// second byte is zero swaps the bytes of each pair.
				var fswWithDummyByte = function.Mask.Length == 2 && function.Mask[1] == 0;

				for (var index = 0; index < function.Length; index++)
				{
					var maskIndex = fswWithDummyByte ? (index % 2 == 0 ? 1 : -1) : 0;
					var mask = function.Mask[maskIndex + (function.Mask.Length == 2 && index % 2 != 0 ? 1 : 0)];

					if (mask == 0)
						continue;

					var lineByte = GetLineByte((function.Block << 8) + function.Address + (uint)(index + maskIndex));
					var isNew = lineByte.All(item => item.Mask != mask);
					var byteMask = lineByte.GetMask(mask);

					byteMask.Selected |= function == selectedFunction;

					// A slot that another function already filled keeps its data.
					if (parameter == null)
					{
						if (isNew)
							byteMask.Empty = true;

						continue;
					}

					byteMask.Empty = false;
					byteMask.Changed |= function.IsChanged;
					byteMask.Invalid |= invalid;

					if (!invalid)
						byteMask.Data = parameter.Data[index];
				}
			}
		}

		/// <summary>
		/// Returns the byte slot of an address, adding its line in address order when missing.
		/// </summary>
		private HexTraceLineByte GetLineByte(uint address)
		{
			var lineAddress = address & ~0xFu;
			var index = FindIndex(line => line.Address >= lineAddress);

			if (index == -1)
				index = Count;

			if (index == Count || this[index].Address != lineAddress)
				Insert(index, new HexTraceLine(lineAddress));

			return this[index][(int)(address % 16)];
		}
	}
}
