using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains a BEREICH reference of type S.
	/// </summary>
	public class BEREICH_S : DatenField
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => nameof(BEREICH_S).Split('_')[0];

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BEREICH_S" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public BEREICH_S(ushort id, byte[] bytes) : base(id)
		{
			// The name string is zero-terminated and starts at offset 3.
			var offset = 3;
			Name = String.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BEREICH_S" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public BEREICH_S(ushort id, string[] data) : base(id)
		{
			var index = 0;
			// Only the first entry of data is used.
			Name = String.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Prints the identifier name and then the name value.
			return $"{IdName} : {String.ToString(Name)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// Serialized as the Id word followed by the terminated name string.
			return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Name));
		}
	}
}
