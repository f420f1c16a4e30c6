namespace ElveBex.Classes.Daten.Zst
{
	/// <summary>
	/// Contains a list item for the definition of a AENDERUNG_SBSAAABW item from a ZST file.
	/// </summary>
	public class AENDERUNG_SBSAAABW : ZstListItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AENDERUNG_SBSAAABW" /> class.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		/// <param name="date">The date.</param>
		/// <param name="comment">The comment.</param>
		public AENDERUNG_SBSAAABW(string identifier, string date, string comment) : base(identifier, date, comment)
		{
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Prints the type name, the quoted identifier and date, then the comment after "//".
			return $"{GetType().Name} : \"{Identifier}\" \"{Date}\" // {Comment}";
		}
	}
}
