/*
 * Holds the CHECKSUMME record, a single string that is read from bytes or text and written back as
 * text or as the id followed by that string.
 */
using System;

namespace ElveBex.Classes.Daten.Fields {
	public class CHECKSUMME_S : DatenField {
		public override string IdName {
			get { return "CHECKSUMME"; }
		}
		///<summary>String</summary>
		public string Checksum {
			get;
		}

		public CHECKSUMME_S(ushort id, byte[] bytes) : base(id) {
			int I = 3; /*Skip Length*/
			Checksum = Helpers.String.ToValue(bytes, ref I);
		}
		public CHECKSUMME_S(ushort id, string[] data) : base(id) {
			int I = 0;
			// Only data[0] is read, so data must not be empty; any later entries are ignored.
			Checksum = Helpers.String.ToValue(data[I]);
		}

		public override string ToString() {
			return IdName + " : " + Helpers.String.ToString(Checksum);
		}
		public override byte[] ToBytes() {
			return DatenByte.MergeWithParity(
					Helpers.Word.ToBytes(Id),
					Helpers.String.ToBytes(Checksum)
				);
		}
	}
}
