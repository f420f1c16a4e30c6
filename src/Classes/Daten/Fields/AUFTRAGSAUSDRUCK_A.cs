using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains an AUFTRAGSAUSDRUCK reference of type A.
	/// </summary>
	public class AUFTRAGSAUSDRUCK_A : DatenField, IAsw
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => nameof(AUFTRAGSAUSDRUCK_A).Split('_')[0];

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public byte[] AuftragsAusdruck { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="AUFTRAGSAUSDRUCK_A" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public AUFTRAGSAUSDRUCK_A(ushort id, byte[] bytes) : base(id)
		{
			var offset = 3;
			// The option array format is handled entirely by OptionArray.
			AuftragsAusdruck = OptionArray.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AUFTRAGSAUSDRUCK_A" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public AUFTRAGSAUSDRUCK_A(ushort id, string[] data) : base(id)
		{
			var index = 0;
			// The extra true flag is passed only on text input here and matches the true flag used
			// in ToString.
			AuftragsAusdruck = OptionArray.ToValue(data[index++], true);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Uses the same true flag as the text constructor so that printed output parses back.
			return $"{IdName} : {OptionArray.ToString(AuftragsAusdruck, true)}";
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <param name="fswList">The fsw list.</param>
		/// <param name="pswList">The PSW list.</param>
		/// <param name="aswList">The ASW list.</param>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList)
		{
			// Adds a "//" comment resolved against the ASW list, and the FSW and PSW lists are
			// unused here.
			return $"{ToString()} // {OptionArray.ToString(AuftragsAusdruck, aswList)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// Serialized as the Id word followed by the option array bytes.
			return DatenByte.MergeWithParity(Word.ToBytes(Id), OptionArray.ToBytes(AuftragsAusdruck));
		}
	}
}
