/*
 * Holds the AUFTRAGSAUSDRUCK record, made of an option byte array and a char collection. Besides
 * the plain text line and the byte form, it can append the array as rendered against an aswList
 * keyword list.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
	public class AUFTRAGSAUSDRUCK_AB : DatenField, IAsw {
		public override string IdName {
			get { return "AUFTRAGSAUSDRUCK"; }
		}
		///<summary>Bytes</summary>
		public byte[] AuftragsAusdruck {
			get;
		}
		///<summary>Chars</summary>
		public char[] Index {
			get;
		}

		public AUFTRAGSAUSDRUCK_AB(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			AuftragsAusdruck = Helpers.OptionArray.ToValue(bytes, ref I);
			Index = Helpers.CharCollection.ToValue(bytes, true, ref I);
		}
		public AUFTRAGSAUSDRUCK_AB(ushort id, string[] data) : base(id) {
			int I = 0;
			// The array is parsed with the flag set, and ToString prints it with the same flag.
			// Changing one of them without the other makes the two text directions use different
			// variants.
			AuftragsAusdruck = Helpers.OptionArray.ToValue(data[I++], true);
			Index = Helpers.CharCollection.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.OptionArray.ToString(AuftragsAusdruck, true) + " {" + Helpers.CharCollection.ToString(Index) + "}";
		}
		/// <summary>
		/// fswList and pswList are ignored here. The result is the plain ToString line, then " //
		/// ", then the array as rendered against aswList.
		/// </summary>
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList) {
			return ToString() + " // " + Helpers.OptionArray.ToString(AuftragsAusdruck, aswList);
		}
		/// <summary>
		/// The id goes first, then the array, then the chars. The chars use the same true flag that
		/// the byte constructor reads them with.
		/// </summary>
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.OptionArray.ToBytes(AuftragsAusdruck),
					Helpers.CharCollection.ToBytes(Index, true)
				);
		}
	}
}
