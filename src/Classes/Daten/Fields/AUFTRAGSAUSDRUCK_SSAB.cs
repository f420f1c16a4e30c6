/*
 * Holds an AUFTRAGSAUSDRUCK record that puts two strings before the option byte array and the char
 * collection. It reads from bytes or text fields and writes text or bytes in one shared order:
 * SgFam, Cdb, array, chars. It can also append the array as rendered against an aswList keyword
 * list.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
	public class AUFTRAGSAUSDRUCK_SSAB : DatenField, IAsw {
		/// <summary>
		/// This name is the same one AUFTRAGSAUSDRUCK_AB returns, so in text output the two differ
		/// only by the two leading strings.
		/// </summary>
		public override string IdName {
			get { return "AUFTRAGSAUSDRUCK"; }
		}
		///<summary>String CDB</summary>
		public string Cdb {
			get;
		}
		///<summary>String SG-Familie</summary>
		public string SgFam {
			get;
		}
		///<summary>Bytes</summary>
		public byte[] AuftragsAusdruck {
			get;
		}
		///<summary>Chars</summary>
		public char[] Index {
			get;
		}

		public AUFTRAGSAUSDRUCK_SSAB(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			// SgFam is read before Cdb, the reverse of the order the properties are declared in.
			// The text constructor, ToString and ToBytes all keep SgFam first as well, so any
			// change must move all four together.
			SgFam = Helpers.String.ToValue(bytes, ref I);
			Cdb = Helpers.String.ToValue(bytes, ref I);
			AuftragsAusdruck = Helpers.OptionArray.ToValue(bytes, ref I);
			Index = Helpers.CharCollection.ToValue(bytes, true, ref I);
		}
		public AUFTRAGSAUSDRUCK_SSAB(ushort id, string[] data) : base(id) {
			// The text form needs four entries in data, in the same order as the byte form. Fewer
			// entries throw IndexOutOfRangeException.
			int I = 0;
			SgFam = Helpers.String.ToValue(data[I++]);
			Cdb = Helpers.String.ToValue(data[I++]);
			AuftragsAusdruck = Helpers.OptionArray.ToValue(data[I++], true);
			Index = Helpers.CharCollection.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.String.ToString(SgFam) + " " + Helpers.String.ToString(Cdb) + " " + Helpers.OptionArray.ToString(AuftragsAusdruck, true) + " {" + Helpers.CharCollection.ToString(Index) + "}";
		}
		/// <summary>
		/// Ignores fswList and pswList, and appends " // " plus the array as rendered against
		/// aswList.
		/// </summary>
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList) {
			return ToString() + " // " + Helpers.OptionArray.ToString(AuftragsAusdruck, aswList);
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.String.ToBytes(SgFam),
					Helpers.String.ToBytes(Cdb),
					Helpers.OptionArray.ToBytes(AuftragsAusdruck),
					Helpers.CharCollection.ToBytes(Index, true)
				);
		}
	}
}
