using ElveBex.Classes.Daten.Definitions.Helpers;

namespace ElveBex.Classes.Daten.Definitions
{
	/// <summary>
	/// Identifies the file as a DATEN file.
	/// </summary>
	public class SIGNATURE1 : DatenDefinition
	{
		/// <summary>
		/// Gets the byte 0.
		/// </summary>
		/// <value>The byte 0.</value>
		public byte Byte0 { get; }

		/// <summary>
		/// Gets the byte 1.
		/// </summary>
		/// <value>The byte 1.</value>
		public byte Byte1 { get; }

		/// <summary>
		/// Gets the byte 2.
		/// </summary>
		/// <value>The byte 2.</value>
		public byte Byte2 { get; }

		/// <summary>
		/// Gets the byte 3.
		/// </summary>
		/// <value>The byte 3.</value>
		public byte Byte3 { get; }

		/// <summary>
		/// Gets the byte 4.
		/// </summary>
		/// <value>The byte 4.</value>
		public byte Byte4 { get; }

		/// <summary>
		/// Gets the byte 5.
		/// </summary>
		/// <value>The byte 5.</value>
		public byte Byte5 { get; }

		/// <summary>
		/// Gets the byte 6.
		/// </summary>
		/// <value>The byte 6.</value>
		public byte Byte6 { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="SIGNATURE1" /> class.
		/// </summary>
		/// <param name="index">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public SIGNATURE1(ushort index, byte[] bytes) : base(index)
		{
			// Offset 3 skips the record's leading byte and the 2-byte index word read by the
			// builder at position 1, so payload bytes start at 3.
			var offset = 3;

			// The seven signature bytes are read in order; each call advances offset by one, so
			// reordering these lines permutes the signature.
			Byte0 = Byte.ToValue(bytes, ref offset);
			Byte1 = Byte.ToValue(bytes, ref offset);
			Byte2 = Byte.ToValue(bytes, ref offset);
			Byte3 = Byte.ToValue(bytes, ref offset);
			Byte4 = Byte.ToValue(bytes, ref offset);
			Byte5 = Byte.ToValue(bytes, ref offset);
			Byte6 = Byte.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SIGNATURE1" /> class.
		/// </summary>
		/// <param name="data">The data.</param>
		public SIGNATURE1(string[] data) : base(DatenDefinitions.SIGNATURE1)
		{
			// The text form passes seven two-digit hex strings, one per byte, in the same order as
			// the binary layout.
			var index = 0;

			Byte0 = Byte.ToValue(data[index++]);
			Byte1 = Byte.ToValue(data[index++]);
			Byte2 = Byte.ToValue(data[index++]);
			Byte3 = Byte.ToValue(data[index++]);
			Byte4 = Byte.ToValue(data[index++]);
			Byte5 = Byte.ToValue(data[index++]);
			// The last element is read without incrementing, so data must hold at least seven
			// entries or this throws.
			Byte6 = Byte.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public override string ToString()
		{
			// Each byte prints as two hex digits with no separators, giving the 14-character run
			// that the text parser splits back into seven pairs.
			return $"SIGNATURE : {Byte.ToString(Byte0)}{Byte.ToString(Byte1)}{Byte.ToString(Byte2)}{Byte.ToString(Byte3)}{Byte.ToString(Byte4)}{Byte.ToString(Byte5)}{Byte.ToString(Byte6)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// Field order here must match the binary constructor: index word first, then Byte0 to
			// Byte6.
			return DatenByte.MergeWithParity(
				Word.ToBytes(Index),
				Byte.ToBytes(Byte0),
				Byte.ToBytes(Byte1),
				Byte.ToBytes(Byte2),
				Byte.ToBytes(Byte3),
				Byte.ToBytes(Byte4),
				Byte.ToBytes(Byte5),
				Byte.ToBytes(Byte6));
		}
	}
}
