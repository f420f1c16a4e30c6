/*
 * A field that holds one string and a list of strings. It is built from raw bytes or from text
 * tokens, and can be written back in either form.
 */
namespace ElveBex.Classes.Daten.Fields {
    public class SGID_HARDWARENUMMER_SS : DatenField {

        public override string IdName => "SGID_HARDWARENUMMER";

        public string Value { get; }
        public string[] Values { get; }

        public SGID_HARDWARENUMMER_SS(ushort id, byte[] bytes) : base(id) {
            // Reading starts at offset 3, after three leading bytes, and the list uses the 16-bit
            // count form.
            var offset = 3;
            Value = Helpers.String.ToValue(bytes, ref offset);
            Values = Helpers.StringCollection.ToValue(bytes, ref offset);
        }

        public SGID_HARDWARENUMMER_SS(ushort id, string[] data) : base(id) {
            var offset = 0;
            // Token 0 must be a quoted string and token 1 a bracketed list.
            Value = Helpers.String.ToValue(data[offset++]);
            Values = Helpers.StringCollection.ToValue(data[offset]);
        }

        public override string ToString() {
            // Output looks like SGID_HARDWARENUMMER : "x" ("a","b").
            return $"{IdName} : {Helpers.String.ToString(Value)} ({Helpers.StringCollection.ToString(Values)})";
        }

        public override byte[] ToBytes() {
            // The layout written is the Id word, then the zero-terminated Value, then the
            // count-prefixed Values, combined by MergeWithParity.
            return DatenByte.MergeWithParity(
                Helpers.Word.ToBytes(Id),
                Helpers.String.ToBytes(Value),
                Helpers.StringCollection.ToBytes(Values)
            );
        }
    }
}
