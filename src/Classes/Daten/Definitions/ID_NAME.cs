using ElveBex.Classes.Daten.Definitions.Helpers;

namespace ElveBex.Classes.Daten.Definitions
{
	/// <summary>
	/// Contains the data identifier and name.
	/// </summary>
	public class ID_NAME : DatenDefinition
	{
		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public ushort Id { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ID_NAME" /> class.
		/// </summary>
		/// <param name="index">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public ID_NAME(ushort index, byte[] bytes) : base(index)
		{
			// After the 3-byte header comes a 2-byte Id and then a zero-terminated name.
			var offset = 3;
			Id = Word.ToValue(bytes, ref offset);
			Name = String.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ID_NAME" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="name">The name.</param>
		public ID_NAME(string id, string name) : base(DatenDefinitions.ID_NAME)
		{
			// The text Id is parsed as hexadecimal, for example "00A0" gives 160; invalid text
			// throws.
			Id = Word.ToValue(id);
			Name = String.ToValue(name);
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public override string ToString()
		{
			// The Id prints as four hex digits with " - " before the name, matching the dash split
			// used by the text parser.
			return $"{Word.ToString(Id)} - {String.ToString(Name)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// Index, Id and Name must stay in the same order as the binary constructor reads them.
			return DatenByte.MergeWithParity(Word.ToBytes(Index), Word.ToBytes(Id), String.ToBytes(Name));
		}
	}
}
