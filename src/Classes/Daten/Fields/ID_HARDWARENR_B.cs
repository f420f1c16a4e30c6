/*
 * Carries one byte collection. It is taken from a byte record starting at offset 3, or from the
 * first entry of a string row, and is emitted after Id or shown in parentheses by ToString.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class ID_HARDWARENR_B : DatenField
    {
        #region Properties

        public override string IdName => "ID_HARDWARENR";

        [Display("Hardwareversion. das Byte 'A' wird beachtet. Der erste Wert ist die Anzahl der folgenden Bytes")]
        public byte[] HardwareNumber { get; }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public ID_HARDWARENR_B(ushort id, byte[] bytes) : base(id)
        {
            // Reading skips the leading bytes and starts at offset 3.
            int i = 3;
            HardwareNumber = ByteCollection.ToValue(bytes, ref i);
        }

        public ID_HARDWARENR_B(ushort id, string[] data) : base(id)
        {
            int i = 0;
            // Only the first entry is read, so extra entries have no effect. An empty array throws
            // IndexOutOfRangeException.
            HardwareNumber = ByteCollection.ToValue(data[i]);
        }
        #endregion

        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : ({ByteCollection.ToString(HardwareNumber)})";
        }

        public override byte[] ToBytes()
        {
            // The serialised form starts with Id, followed by the collection.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), ByteCollection.ToBytes(HardwareNumber));
        }
        #endregion
    }
}
