using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Classes.Daten.Zst;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields
{
	/// <summary>
	/// Contains a AENDERUNG reference of type SBSAAABW.
	/// </summary>
	public class AENDERUNG_SBSAAABW : DatenField, IAsw, IZst
	{
		/// <summary>
		/// Gets the name of the identifier.
		/// </summary>
		/// <value>The name of the identifier.</value>
		public override string IdName => nameof(AENDERUNG_SBSAAABW).Split('_')[0];

		/// <summary>
		/// Gets the salapa.
		/// </summary>
		/// <value>The salapa.</value>
		public string SaLa { get; }

		/// <summary>
		/// Gets the vn.
		/// </summary>
		/// <value>The vn.</value>
		public byte Vn { get; }

		/// <summary>
		/// Gets the date.
		/// </summary>
		/// <value>The date.</value>
		public string Date { get; }

		/// <summary>
		/// Gets the gms.
		/// </summary>
		/// <value>The gms.</value>
		public byte[] Gms { get; }

		/// <summary>
		/// Gets the sas.
		/// </summary>
		/// <value>The sas.</value>
		public byte[] Sas { get; }

		/// <summary>
		/// Gets the Vns.
		/// </summary>
		/// <value>The vns.</value>
		public byte[] Vns { get; }

		/// <summary>
		/// Gets the fb.
		/// </summary>
		/// <value>The fb.</value>
		public byte Fb { get; }

		/// <summary>
		/// Gets the auftragwerk fre igb.
		/// </summary>
		/// <value>The auftragwerk fre igb.</value>
		public ushort[] AuftragwerksFreiGb { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="AENDERUNG_SBSAAABW" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="bytes">The bytes.</param>
		public AENDERUNG_SBSAAABW(ushort id, byte[] bytes) : base(id)
		{
			// Fields are read strictly in order because each reader moves offset forward by its
			// own width; reordering shifts every later field.
			var offset = 3;
			SaLa = String.ToValue(bytes, ref offset);
			Vn = Helpers.Vn.ToValue(bytes, ref offset);
			Date = String.ToValue(bytes, ref offset);
			Gms = OptionArray.ToValue(bytes, ref offset);
			Sas = OptionArray.ToValue(bytes, ref offset);
			Vns = OptionArray.ToValue(bytes, ref offset);
			Fb = Helpers.Fb.ToValue(bytes, ref offset);
			AuftragwerksFreiGb = WordCollection.ToValue(bytes, ref offset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AENDERUNG_SBSAAABW" /> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <param name="data">The data.</param>
		public AENDERUNG_SBSAAABW(ushort id, string[] data) : base(id)
		{
			// The text entries follow the binary field order, and eight entries are required.
			var index = 0;
			SaLa = String.ToValue(data[index++]);
			Vn = Helpers.Vn.ToValue(data[index++]);
			Date = String.ToValue(data[index++]);
			Gms = OptionArray.ToValue(data[index++]);
			Sas = OptionArray.ToValue(data[index++]);
			Vns = OptionArray.ToValue(data[index++]);
			Fb = Helpers.Fb.ToValue(data[index++]);
			AuftragwerksFreiGb = WordCollection.ToValue(data[index]);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Field order matches the text constructor, and the word list is printed in
			// parentheses.
			return $"{IdName} : {String.ToString(SaLa)} {Helpers.Vn.ToString(Vn)} {String.ToString(Date)} {OptionArray.ToString(Gms)} {OptionArray.ToString(Sas)} {OptionArray.ToString(Vns)} {Helpers.Fb.ToString(Fb)} ({WordCollection.ToString(AuftragwerksFreiGb)})";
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
			// Adds a comment resolving the word list against the ASW list.
			return $"{ToString()} // {WordCollection.ToString(AuftragwerksFreiGb, aswList)}";
		}

		/// <summary>
		/// Returns a <see cref="string" /> that represents this instance.
		/// </summary>
		/// <param name="fswList">The fsw list.</param>
		/// <param name="pswList">The PSW list.</param>
		/// <param name="aswList">The ASW list.</param>
		/// <param name="zstList">The zst list.</param>
		/// <param name="atList">The at list.</param>
		/// <returns>A string that represents this instance.</returns>
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList)
		{
			// Adds a second comment built from type, SaLa, Vn and Date, looked up in the ZST list.
			return $"{ToString(fswList, pswList, aswList)} // {Helpers.Comment.ToString(GetType().Name, SaLa, Vn, Date, zstList)}";
		}

		/// <summary>
		/// Returns an <see cref="T:byte[]" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="T:byte[]" /> that represents this instance.</returns>
		public override byte[] ToBytes()
		{
			// The order must stay identical to the binary constructor, or re-reading the file
			// misaligns every later field.
			return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(SaLa), Helpers.Vn.ToBytes(Vn), String.ToBytes(Date), OptionArray.ToBytes(Gms), OptionArray.ToBytes(Sas), OptionArray.ToBytes(Vns),
				Helpers.Fb.ToBytes(Fb), WordCollection.ToBytes(AuftragwerksFreiGb));
		}
	}
}
