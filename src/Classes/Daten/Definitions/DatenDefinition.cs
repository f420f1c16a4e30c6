namespace ElveBex.Classes.Daten.Definitions
{
	/// <summary>
	/// Base for all DATEN file definition objects.
	/// </summary>
	public abstract class DatenDefinition
	{
		/// <summary>
		/// Gets the index.
		/// </summary>
		/// <value>The index.</value>
		public ushort Index { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="DatenDefinition" /> class.
		/// </summary>
		/// <param name="index">The identifier.</param>
		protected DatenDefinition(ushort index)
		{
			Index = index;
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public abstract override string ToString();

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public abstract byte[] ToBytes();
	}
}
