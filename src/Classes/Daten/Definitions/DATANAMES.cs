using ElveBex.Classes.Daten.Definitions.Helpers;

namespace ElveBex.Classes.Daten.Definitions
{
	/// <summary>
	/// Contains the data names of the DATANAMES section.
	/// </summary>
	public class DATANAMES : DatenDefinition
	{
		/// <summary>
		/// Gets the data names.
		/// </summary>
		/// <value>The data names.</value>
		public string DataNames { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="DATANAMES" /> class.
		/// </summary>
		/// <param name="index">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public DATANAMES(ushort index, byte[] bytes) : base(index)
		{
			// The names string is zero-terminated and begins after the 3-byte record header.
			var offset = 3;
			DataNames = String.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DATANAMES" /> class.
		/// </summary>
		/// <param name="dataNames">The data names.</param>
		public DATANAMES(string dataNames) : base(DatenDefinitions.DATANAMES)
		{
			DataNames = String.ToValue(dataNames);
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public override string ToString()
		{
			return String.ToString(DataNames);
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// The index word comes first, then the names string with its trailing zero byte.
			return DatenByte.MergeWithParity(Word.ToBytes(Index), String.ToBytes(DataNames));
		}
	}
}
