using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains an AT reference of type S.
	/// </summary>
	public class AT_S : DatenField
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => nameof(AT_S).Split('_')[0];

		/// <summary>
		/// Gets the name of the at.
		/// </summary>
		/// <value>The name of the at.</value>
		public string AtName { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="AT_S" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public AT_S(ushort id, byte[] bytes) : base(id)
		{
			// The payload is a single zero-terminated string after the 3-byte header.
			var offset = 3;
			AtName = String.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AT_S" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public AT_S(ushort id, string[] data) : base(id)
		{
			var index = 0;
			// Only the first text entry is read; any others are ignored.
			AtName = String.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Prints the identifier name taken from the class name before its first underscore.
			return $"{IdName} : {String.ToString(AtName)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// The Id word, then the string with its trailing zero byte.
			return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(AtName));
		}
	}
}
