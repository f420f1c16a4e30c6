/*
 * Holds a byte-collection field named ANLIEFERZUSTAND, built from a binary record or from text
 * tokens. It is written back as the Id word followed by the collection, passed to
 * DatenByte.MergeWithParity, or printed inside parentheses.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class ANLIEFERZUSTAND_B : DatenField
    {
        public override string IdName
        {
            get { return "ANLIEFERZUSTAND"; }
        }

        /// <summary>
        /// Delivery state of the ECU
        /// </summary>
        public byte[] Values { get; }

        public ANLIEFERZUSTAND_B(ushort id, byte[] bytes) : base(id)
        {
            // Reading starts at offset 3, so the first three bytes of the record are not part of
            // the value.
            var index = 3;
            Values = ByteCollection.ToValue(bytes, ref index);
        }

        public ANLIEFERZUSTAND_B(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // The whole collection comes from the single token data[0].
            Values = ByteCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : (" + ByteCollection.ToString(Values) + ")";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                ByteCollection.ToBytes(Values)
            );
        }
    }
}
