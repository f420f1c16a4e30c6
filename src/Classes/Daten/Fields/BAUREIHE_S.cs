using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains a BAUREIHE reference of type S.
	/// </summary>
	public class BAUREIHE_S : DatenField
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => nameof(BAUREIHE_S).Split('_')[0];

		/// <summary>
		/// Gets the chassis.
		/// </summary>
		/// <value>The chassis.</value>
		public string Chassis { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BAUREIHE_S" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public BAUREIHE_S(ushort id, byte[] bytes) : base(id)
		{
			// The chassis string is zero-terminated and starts at offset 3.
			var offset = 3;
			Chassis = String.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BAUREIHE_S" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public BAUREIHE_S(ushort id, string[] data) : base(id)
		{
			var index = 0;
			// Only the first entry of data is used.
			Chassis = String.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return $"{IdName} : {String.ToString(Chassis)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Chassis));
		}
	}
}
