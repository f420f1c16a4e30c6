/*
 * Holds the ZEIT record: a Time string, an AuftragsAusdruck string collection and Asw words. It
 * reads from bytes or text and writes back in that order. Like the other Asw records it has
 * stacked ToString overloads. Its comment part uses Time alone rather than a word plus a date
 * collection.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
	public class ZEIT_SSW : DatenField, IAsw, IAt {
		public override string IdName {
			get { return "ZEIT"; }
		}
		///<summary>String</summary>
		public string Time {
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

		public ZEIT_SSW(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			Time = Helpers.String.ToValue(bytes, ref I);
			AuftragsAusdruck = Helpers.StringCollection.ToValue(bytes, true, ref I);
			Asw = Helpers.WordCollection.ToValue(bytes, ref I);
		}
		public ZEIT_SSW(ushort id, string[] data) : base(id) {
			// Three entries are expected: Time, the collection and the words. Fewer entries throw
			// IndexOutOfRangeException.
			int I = 0;
			Time = Helpers.String.ToValue(data[I++]);
			AuftragsAusdruck = Helpers.StringCollection.ToValue(data[I++]);
			Asw = Helpers.WordCollection.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.String.ToString(Time) + " {" + Helpers.StringCollection.ToString(AuftragsAusdruck) + "} (" + Helpers.WordCollection.ToString(Asw) + ")";
		}
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList) {
			// Only aswList is used, to name the Asw words; fswList and pswList are ignored.
			return ToString() + " // " + Helpers.WordCollection.ToString(Asw, aswList);
		}
		public override string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList) {
			// This calls the Helpers.Comment overload that takes Time and atList, since ZEIT has
			// no Date collection; zstList is not used.
			return ToString(fswList, pswList, aswList) + " // " + Helpers.Comment.ToString(GetType().Name, Time, atList);
		}
		public override byte[] ToBytes() {
			// The id is written first, then Time, the collection with the true flag, and the
			// words, mirroring the byte constructor.
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.String.ToBytes(Time),
					Helpers.StringCollection.ToBytes(AuftragsAusdruck, true),
					Helpers.WordCollection.ToBytes(Asw)
				);
		}
	}
}
