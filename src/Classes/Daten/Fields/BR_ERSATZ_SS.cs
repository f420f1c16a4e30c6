using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains a BR_ERSATZ reference of type SS.
	/// </summary>
	public class BR_ERSATZ_SS : DatenField
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => "BR_ERSATZ";

		/// <summary>
		/// Gets the chassis1.
		/// </summary>
		/// <value>The chassis1.</value>
		public string Chassis1 { get; }

		/// <summary>
		/// Gets the chassis2.
		/// </summary>
		/// <value>The chassis2.</value>
		public string Chassis2 { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BR_ERSATZ_SS" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public BR_ERSATZ_SS(ushort id, byte[] bytes) : base(id)
		{
			// Two zero-terminated strings follow one after another after the 3-byte header.
			var offset = 3;
			Chassis1 = String.ToValue(bytes, ref offset);
			Chassis2 = String.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BR_ERSATZ_SS" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public BR_ERSATZ_SS(ushort id, string[] data) : base(id)
		{
			var index = 0;

			Chassis1 = String.ToValue(data[index++]);
			// The text form needs at least two entries, in the same order as the binary form.
			Chassis2 = String.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return $"{IdName} : {String.ToString(Chassis1)} {String.ToString(Chassis2)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// Each string gets its own zero terminator, so the payload length is len1 + 1 + len2 +
			// 1.
			return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Chassis1), String.ToBytes(Chassis2));
		}
	}
}
