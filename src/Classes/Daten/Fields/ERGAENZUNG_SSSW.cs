/*
 * Holds the ERGAENZUNG record: Wort, two string collections and the Asw words. It converts between
 * bytes, text fields and the same two outputs, always in that order. The five-argument ToString
 * builds on the three-argument one, which builds on the plain line. The five-argument form appends
 * a Helpers.Comment line made from the type name, Wort, Date and atList.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
	public class ERGAENZUNG_SSSW : DatenField, IAsw, IAt {
		public override string IdName {
			get { return "ERGAENZUNG"; }
		}
		///<summary>String</summary>
		public string Wort {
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

		public ERGAENZUNG_SSSW(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			Wort = Helpers.String.ToValue(bytes, ref I);
			// Date and AuftragsAusdruck both use the true flag, which ToBytes also passes, so the
			// two directions match.
			Date = Helpers.StringCollection.ToValue(bytes, true, ref I);
			AuftragsAusdruck = Helpers.StringCollection.ToValue(bytes, true, ref I);
			Asw = Helpers.WordCollection.ToValue(bytes, ref I);
		}
		public ERGAENZUNG_SSSW(ushort id, string[] data) : base(id) {
			// Reads data[0] to data[3] in property order. A shorter array throws
			// IndexOutOfRangeException.
			int I = 0;
			Wort = Helpers.String.ToValue(data[I++]);
			Date = Helpers.StringCollection.ToValue(data[I++]);
			AuftragsAusdruck = Helpers.StringCollection.ToValue(data[I++]);
			Asw = Helpers.WordCollection.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.String.ToString(Wort) + " {" + Helpers.StringCollection.ToString(Date) + "} {" + Helpers.StringCollection.ToString(AuftragsAusdruck) + "} (" + Helpers.WordCollection.ToString(Asw) + ")";
		}
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList) {
			// Only aswList is used, to resolve the Asw words after " // ". fswList and pswList are
			// ignored.
			return ToString() + " // " + Helpers.WordCollection.ToString(Asw, aswList);
		}
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList) {
			// zstList is not used. Wort and Date feed the comment together with atList.
			return ToString(fswList, pswList, aswList) + " // " + Helpers.Comment.ToString(GetType().Name, Wort, Date, atList);
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.String.ToBytes(Wort),
					Helpers.StringCollection.ToBytes(Date, true),
					Helpers.StringCollection.ToBytes(AuftragsAusdruck, true),
					Helpers.WordCollection.ToBytes(Asw)
				);
		}
	}
}
