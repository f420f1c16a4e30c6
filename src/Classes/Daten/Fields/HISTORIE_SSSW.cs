/*
 * Holds the HISTORIE record: Wort, a Date string collection, an AuftragsAusdruck string collection
 * and Asw words. It reads from bytes or text and writes back in the same order. The ToString
 * overloads stack: the plain line, then Asw resolved against aswList, then a Helpers.Comment part
 * built from the type name, Wort, Date and atList.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
	public class HISTORIE_SSSW : DatenField, IAsw, IAt {
		public override string IdName {
			get { return "HISTORIE"; }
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

		public HISTORIE_SSSW(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			Wort = Helpers.String.ToValue(bytes, ref I);
			// The true flag on both collections matches the flag ToBytes writes them with, so the
			// cursor lands correctly on Asw.
			Date = Helpers.StringCollection.ToValue(bytes, true, ref I);
			AuftragsAusdruck = Helpers.StringCollection.ToValue(bytes, true, ref I);
			Asw = Helpers.WordCollection.ToValue(bytes, ref I);
		}
		public HISTORIE_SSSW(ushort id, string[] data) : base(id) {
			// Four entries are needed, in property order. The last one is read without advancing
			// I.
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
			// Appends only the Asw words resolved through aswList; the other two keyword lists are
			// unused here.
			return ToString() + " // " + Helpers.WordCollection.ToString(Asw, aswList);
		}
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList) {
			// zstList is unused. The comment part depends on atList and the values of Wort and
			// Date.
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
