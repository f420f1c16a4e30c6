namespace ElveBex.Classes.Daten.Zst
{
   /// <summary>
   /// Contains a list item for the definition of a ERGAENZUNG_SBSAAABW item from a ZST file.
   /// </summary>
   public class ERGAENZUNG_SBSAAABW : ZstListItem
   {
	   /// <summary>
	   /// Initializes a new instance of the <see cref="ERGAENZUNG_SBSAAABW" /> class.
	   /// </summary>
	   /// <param name="identifier">The identifier.</param>
	   /// <param name="date">The date.</param>
	   /// <param name="comment">The comment.</param>
	   public ERGAENZUNG_SBSAAABW(string identifier, string date, string comment) : base(identifier, date, comment)
      {
      }

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// ERGAENZUNG entries keep their date, unlike the part-number and assembly-order
			// entries.
			return $"{GetType().Name} : \"{Identifier}\" \"{Date}\" // {Comment}";
		}
	}
}
