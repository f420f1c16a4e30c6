/*
 * Holds a record made of one string and one byte. It is built either from a byte record or from
 * text fields, and written back out by ToString or ToBytes. Every path keeps the order Special1,
 * then SwitchAll.
 */
using System;

namespace ElveBex.Classes.Daten.Fields {
	public class ALLE_SCHLUESSELWORTE_SB : DatenField {
		public override string IdName {
			get { return "ALLE_SCHLUESSELWORTE"; }
		}
		///<summary>String</summary>
		public string Special1 {
			get;
		}
		///<summary>Byte</summary>
		public byte SwitchAll {
			get;
		}

		public ALLE_SCHLUESSELWORTE_SB(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			Special1 = Helpers.String.ToValue(bytes, ref I);
			SwitchAll = Helpers.Byte.ToValue(bytes, ref I);
		}
		public ALLE_SCHLUESSELWORTE_SB(ushort id, string[] data) : base(id) {
			// The text form needs two entries in data, one for each property in order; any later
			// entries are ignored.
			int I = 0;
			Special1 = Helpers.String.ToValue(data[I++]);
			SwitchAll = Helpers.Byte.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.String.ToString(Special1) + " " + Helpers.Byte.ToString(SwitchAll);
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.String.ToBytes(Special1),
					Helpers.Byte.ToBytes(SwitchAll)
				);
		}
	}
}
