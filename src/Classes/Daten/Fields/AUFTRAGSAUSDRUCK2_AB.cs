/*
 * Holds a record made of an option byte array and a char collection, read from bytes or text
 * fields. ToString and ToBytes write it back in the order AuftragsAusdruck, then Index.
 */
using System;

namespace ElveBex.Classes.Daten.Fields {
	public class AUFTRAGSAUSDRUCK2_AB : DatenField {
		public override string IdName {
			get { return "AUFTRAGSAUSDRUCK2"; }
		}
		///<summary>Bytes</summary>
		public byte[] AuftragsAusdruck {
			get;
		}
		///<summary>Chars</summary>
		public char[] Index {
			get;
		}

		public AUFTRAGSAUSDRUCK2_AB(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			AuftragsAusdruck = Helpers.OptionArray.ToValue(bytes, ref I);
			// The true flag matches the one ToBytes passes to CharCollection.ToBytes, so both
			// directions use the same variant.
			Index = Helpers.CharCollection.ToValue(bytes, true, ref I);
		}
		public AUFTRAGSAUSDRUCK2_AB(ushort id, string[] data) : base(id) {
			int I = 0;
			// This class parses the text without the extra flag that AUFTRAGSAUSDRUCK_AB passes,
			// and its ToString prints without it too. Parsing and printing therefore use the same
			// OptionArray variant.
			AuftragsAusdruck = Helpers.OptionArray.ToValue(data[I++]);
			Index = Helpers.CharCollection.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.OptionArray.ToString(AuftragsAusdruck) + " {" + Helpers.CharCollection.ToString(Index) + "}";
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.OptionArray.ToBytes(AuftragsAusdruck),
					Helpers.CharCollection.ToBytes(Index, true)
				);
		}
	}
}
