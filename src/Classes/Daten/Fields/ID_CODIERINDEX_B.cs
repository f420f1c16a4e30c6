/*
 * Wraps a single byte collection that is read from a byte record at offset 3 or from the first
 * string entry. It is written back after Id, or printed in parentheses after the name.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class ID_CODIERINDEX_B : DatenField
    {
        #region Properties

        public override string IdName => "ID_CODIERINDEX";

        [Display("Codierindex. Der erste Wert ist die Anzahl der folgenden Bytes")]
        public byte[] CodingNumber { get; }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public ID_CODIERINDEX_B(ushort id, byte[] bytes) : base(id)
        {
            // The bytes before offset 3 are not part of the value and are skipped.
            int i = 3;
            CodingNumber = ByteCollection.ToValue(bytes, ref i);
        }

        public ID_CODIERINDEX_B(ushort id, string[] data) : base(id)
        {
            int i = 0;
            // Only data[0] is used. Any further entries are ignored, and an empty array throws
            // IndexOutOfRangeException.
            CodingNumber = ByteCollection.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : ({ByteCollection.ToString(CodingNumber)})";
        }

        public override byte[] ToBytes()
        {
            // Id is placed before the collection.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), ByteCollection.ToBytes(CodingNumber));
        }
        #endregion
    }
}
