/*
 * Holds the SGZEILE record, in which words and strings alternate: LfdNr, BezTab, BezVm, DcsNr,
 * BezPrt. The byte constructor, the text constructor, ToString and ToBytes all walk the five
 * values in that order. This record has no keyword-list output.
 */
using System;

namespace ElveBex.Classes.Daten.Fields {
	public class SGZEILE_WSSWS : DatenField {
		public override string IdName {
			get { return "SGZEILE"; }
		}
		///<summary>Word</summary>
		public ushort LfdNr {
			get;
		}
		///<summary>String</summary>
		public string BezTab {
			get;
		}
		///<summary>String</summary>
		public string BezVm {
			get;
		}
		///<summary>Word</summary>
		public ushort DcsNr {
			get;
		}
		///<summary>String</summary>
		public string BezPrt {
			get;
		}

		public SGZEILE_WSSWS(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			LfdNr = Helpers.Word.ToValue(bytes, ref I);
			BezTab = Helpers.String.ToValue(bytes, ref I);
			BezVm = Helpers.String.ToValue(bytes, ref I);
			DcsNr = Helpers.Word.ToValue(bytes, ref I);
			BezPrt = Helpers.String.ToValue(bytes, ref I);
		}
		public SGZEILE_WSSWS(ushort id, string[] data) : base(id) {
			// The text form needs five entries. data[4] is read last, without incrementing I, and
			// later entries are ignored.
			int I = 0;
			LfdNr = Helpers.Word.ToValue(data[I++]);
			BezTab = Helpers.String.ToValue(data[I++]);
			BezVm = Helpers.String.ToValue(data[I++]);
			DcsNr = Helpers.Word.ToValue(data[I++]);
			BezPrt = Helpers.String.ToValue(data[I]);
		}

		public override string ToString() {
			// The five values are joined with single spaces after "SGZEILE : ", with no braces
			// because none of them is a collection.
			return IdName + " : " + Helpers.Word.ToString(LfdNr) + " " + Helpers.String.ToString(BezTab) + " " + Helpers.String.ToString(BezVm) + " " + Helpers.Word.ToString(DcsNr) + " " + Helpers.String.ToString(BezPrt);
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.Word.ToBytes(LfdNr),
					Helpers.String.ToBytes(BezTab),
					Helpers.String.ToBytes(BezVm),
					Helpers.Word.ToBytes(DcsNr),
					Helpers.String.ToBytes(BezPrt)
				);
		}
	}
}
