/*
 * Holds the BESTELLUNG record: a string, two string collections and a word collection. It reads
 * from bytes or text fields and writes back in that same order. ToString comes in three levels,
 * each built on the one below. The first is the plain line. The second adds the Asw words resolved
 * through aswList. The third adds a comment that Helpers.Comment builds from the type name, Sala,
 * Date and atList.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
	public class BESTELLUNG_SSSW : DatenField, IAsw, IAt {
		public override string IdName {
			get { return "BESTELLUNG"; }
		}
		///<summary>String</summary>
		public string Sala {
			get;
		}
		///<summary>Strings</summary>
		public string[] Date {
			get;
		}
		///<summary>Strings</summary>
		public string[] AuftragsAusdruck {
			get;
		}
		///<summary>Words</summary>
		public ushort[] Asw {
			get;
		}

		public BESTELLUNG_SSSW(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			Sala = Helpers.String.ToValue(bytes, ref I);
			// Both string collections are read with the true flag, which ToBytes also passes when
			// it writes them.
			Date = Helpers.StringCollection.ToValue(bytes, true, ref I);
			AuftragsAusdruck = Helpers.StringCollection.ToValue(bytes, true, ref I);
			Asw = Helpers.WordCollection.ToValue(bytes, ref I);
		}
		public BESTELLUNG_SSSW(ushort id, string[] data) : base(id) {
			// Expects at least four entries, one for each property in order. Fewer entries throw
			// IndexOutOfRangeException.
			int I = 0;
			Sala = Helpers.String.ToValue(data[I++]);
			Date = Helpers.StringCollection.ToValue(data[I++]);
			AuftragsAusdruck = Helpers.StringCollection.ToValue(data[I++]);
			Asw = Helpers.WordCollection.ToValue(data[I]);
		}

		public override string ToString() {
			// Date and AuftragsAusdruck are wrapped in braces and Asw in parentheses, giving
			// "BESTELLUNG : Sala {…} {…} (…)".
			return IdName + " : " + Helpers.String.ToString(Sala) + " {" + Helpers.StringCollection.ToString(Date) + "} {" + Helpers.StringCollection.ToString(AuftragsAusdruck) + "} (" + Helpers.WordCollection.ToString(Asw) + ")";
		}
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList) {
			return ToString() + " // " + Helpers.WordCollection.ToString(Asw, aswList);
		}
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList) {
			// zstList is not used. The comment part gets the concrete type name, so it can depend
			// on which record produced it.
			return ToString(fswList, pswList, aswList) + " // " + Helpers.Comment.ToString(GetType().Name, Sala, Date, atList);
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.String.ToBytes(Sala),
					Helpers.StringCollection.ToBytes(Date, true),
					Helpers.StringCollection.ToBytes(AuftragsAusdruck, true),
					Helpers.WordCollection.ToBytes(Asw)
				);
		}
	}
}
