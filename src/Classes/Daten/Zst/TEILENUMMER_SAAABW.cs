namespace ElveBex.Classes.Daten.Zst
{
	/// <summary>
	/// Contains a list item for the definition of a TEILENUMMER_SAAABW item from a ZST file.
	/// </summary>
	public class TEILENUMMER_SAAABW : ZstListItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TEILENUMMER_SAAABW" /> class.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		/// <param name="comment">The comment.</param>
		public TEILENUMMER_SAAABW(string identifier, string comment) : base(identifier, null, comment)
		{
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// No date is printed; the date is always null for this type.
			return $"{GetType().Name} : \"{Identifier}\" // {Comment}";
		}
	}
}
