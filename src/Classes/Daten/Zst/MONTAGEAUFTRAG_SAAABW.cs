namespace ElveBex.Classes.Daten.Zst
{
	/// <summary>
	/// Contains a list item for the definition of a MONTAGEAUFTRAG_SAAABW item from a ZST file.
	/// </summary>
	public class MONTAGEAUFTRAG_SAAABW : ZstListItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MONTAGEAUFTRAG_SAAABW" /> class.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		/// <param name="comment">The comment.</param>
		public MONTAGEAUFTRAG_SAAABW(string identifier, string comment) : base(identifier, null, comment)
		{
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// No date is printed, because this entry type is constructed with a null date.
			return $"{GetType().Name} : \"{Identifier}\" // {Comment}";
		}
	}
}
