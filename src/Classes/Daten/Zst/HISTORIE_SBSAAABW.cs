namespace ElveBex.Classes.Daten.Zst
{
	/// <summary>
	/// Contains a list item for the definition of a HISTORIE_SBSAAABW item from a ZST file.
	/// </summary>
	public class HISTORIE_SBSAAABW : ZstListItem
	{
	   /// <summary>
	   /// Initializes a new instance of the <see cref="HISTORIE_SBSAAABW" /> class.
	   /// </summary>
	   /// <param name="identifier">The identifier.</param>
	   /// <param name="date">The date.</param>
	   /// <param name="comment">The comment.</param>
	   public HISTORIE_SBSAAABW(string identifier, string date, string comment) : base(identifier, date, comment)
		{
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// The line format is the same as the other dated list entries: type, identifier, date,
			// comment.
			return $"{GetType().Name} : \"{Identifier}\" \"{Date}\" // {Comment}";
		}
	}
}
