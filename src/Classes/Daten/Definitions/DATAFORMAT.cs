using ElveBex.Classes.Daten.Definitions.Helpers;

namespace ElveBex.Classes.Daten.Definitions
{
	/// <summary>
	/// Contains the data format of the DATANAMES section.
	/// </summary>
	public class DATAFORMAT : DatenDefinition
	{
		/// <summary>
		/// Gets the data format.
		/// </summary>
		/// <value>The data format.</value>
		public string DataFormat { get; }

		/// <summary>
		/// Gets the data format stripped.
		/// </summary>
		/// <value>The data format stripped.</value>
		public string DataFormatStripped { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="DATAFORMAT" /> class.
		/// </summary>
		/// <param name="index">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public DATAFORMAT(ushort index, byte[] bytes) : base(index)
		{
			// The format string starts right after the index word; see SIGNATURE1 for the offset
			// of 3.
			var offset = 3;
			DataFormat = String.ToValue(bytes, ref offset);
			// The stripped form is derived once here and has to be recomputed if DataFormat ever
			// changes.
			DataFormatStripped = DatenDefinitionBuilder.StripDataFormat(DataFormat);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DATAFORMAT" /> class.
		/// </summary>
		/// <param name="dataFormat">The data format.</param>
		public DATAFORMAT(string dataFormat) : base(DatenDefinitions.DATAFORMAT)
		{
			// Text input is used as given; the stripped form comes from the same filter as the
			// binary path.
			DataFormat = String.ToValue(dataFormat);
			DataFormatStripped = DatenDefinitionBuilder.StripDataFormat(DataFormat);
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public override string ToString()
		{
			return String.ToString(DataFormat);
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// Serialized as the index word, then the zero-terminated format string, with parity
			// appended by MergeWithParity.
			return DatenByte.MergeWithParity(Word.ToBytes(Index), String.ToBytes(DataFormat));
		}
	}
}
