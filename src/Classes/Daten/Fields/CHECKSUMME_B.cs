using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains a CHECKSUMME reference of type B.
	/// </summary>
	public class CHECKSUMME_B : DatenField
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => nameof(CHECKSUMME_B).Split('_')[0];

		/// <summary>
		/// Gets the checksum.
		/// </summary>
		/// <value>The checksum.</value>
		public byte Checksum { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="CHECKSUMME_B" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public CHECKSUMME_B(ushort id, byte[] bytes) : base(id)
		{
			// The single checksum byte sits directly after the 3-byte header.
			var offset = 3;
			Checksum = Byte.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CHECKSUMME_B" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public CHECKSUMME_B(ushort id, string[] data) : base(id)
		{
			var index = 0;
			// The text is parsed as a two-digit hex byte and throws if invalid.
			Checksum = Byte.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return $"{IdName} : {Byte.ToString(Checksum)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// This stored byte is written as is; MergeWithParity adds its own parity separately.
			return DatenByte.MergeWithParity(Word.ToBytes(Id), Byte.ToBytes(Checksum));
		}
	}
}
