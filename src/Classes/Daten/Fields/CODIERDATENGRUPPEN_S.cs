/*
 * Holds the CODIERDATENGRUPPEN record, a single string named Bereich2, read from bytes or text and
 * written back as text or bytes after the id.
 */
using System;

namespace ElveBex.Classes.Daten.Fields {
	public class CODIERDATENGRUPPEN_S : DatenField {
		public override string IdName {
			get { return "CODIERDATENGRUPPEN"; }
		}
		///<summary>String</summary>
		public string Bereich2 {
			get;
		}

		public CODIERDATENGRUPPEN_S(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			Bereich2 = Helpers.String.ToValue(bytes, ref I);
		}
		public CODIERDATENGRUPPEN_S(ushort id, string[] data) : base(id) {
			int I = 0;
			// Only the first entry of data is used. An empty array throws
			// IndexOutOfRangeException.
			Bereich2 = Helpers.String.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.String.ToString(Bereich2);
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.String.ToBytes(Bereich2)
				);
		}
	}
}
