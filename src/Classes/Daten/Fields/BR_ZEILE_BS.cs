using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains a BR_ZEILE reference of type BS.
	/// </summary>
	public class BR_ZEILE_BS : DatenField
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => "BR_ZEILE";

		/// <summary>
		/// Gets the gm zeichen.
		/// </summary>
		/// <value>The gm zeichen.</value>
		public byte GmZeichen { get; }

		/// <summary>
		/// Gets the chassis.
		/// </summary>
		/// <value>The chassis.</value>
		public string Chassis { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BR_ZEILE_BS" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public BR_ZEILE_BS(ushort id, byte[] bytes) : base(id)
		{
			// One raw byte comes first, then a zero-terminated string.
			var offset = 3;

			GmZeichen = Byte.ToValue(bytes, ref offset);
			Chassis = String.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BR_ZEILE_BS" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public BR_ZEILE_BS(ushort id, string[] data) : base(id)
		{
			var index = 0;

			// The first text entry is parsed as a two-digit hex byte and throws if invalid.
			GmZeichen = Byte.ToValue(data[index++]);
			Chassis = String.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return $"{IdName} : {Byte.ToString(GmZeichen)} {String.ToString(Chassis)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// The byte order of fields must match the constructor: the byte first, then the
			// string.
			return DatenByte.MergeWithParity(Word.ToBytes(Id), Byte.ToBytes(GmZeichen), String.ToBytes(Chassis));
		}
	}
}
