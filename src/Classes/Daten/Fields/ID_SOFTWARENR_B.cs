/*
 * Holds one byte collection that is parsed from a byte record beginning at offset 3 or from the
 * first string entry. It is serialised after Id, and ToString prints it in parentheses after the
 * name.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class ID_SOFTWARENR_B : DatenField
    {
        #region Properties

        public override string IdName => "ID_SOFTWARENR";

        [Display("Softwareversion / Softwarebestandsnummer. das Byte 'R' wird nicht beachtet. Der erste Wert ist die Anzahl der folgenden Bytes")]
        public byte[] SoftwareNumber { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public ID_SOFTWARENR_B(ushort id, byte[] bytes) : base(id)
        {
            // The value begins at offset 3, and nothing before that offset is read.
            int i = 3;
            SoftwareNumber = ByteCollection.ToValue(bytes, ref i);
        }

        public ID_SOFTWARENR_B(ushort id, string[] data) : base(id)
        {
            int i = 0;
            // Only data[0] is read, and any further entries are ignored. An empty array throws
            // IndexOutOfRangeException.
            SoftwareNumber = ByteCollection.ToValue(data[i]);
        }
        #endregion

        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : ({ByteCollection.ToString(SoftwareNumber)})";
        }

        public override byte[] ToBytes()
        {
            // Id goes first, followed by the collection bytes.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), ByteCollection.ToBytes(SoftwareNumber));
        }
        #endregion

    }
}
