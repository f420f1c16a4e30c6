/*
 * Stores a single byte collection that is read from offset 3 of a byte record or from the first
 * entry of a string row. It is written back after Id, or printed inside parentheses after the
 * name.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class ID_VERSIONSNR_B : DatenField
    {
        #region Properties

        public override string IdName => "ID_VERSIONSNR";

        [Display("Firmwareversion. das Byte 'Pp' wird nicht beachtet. Der erste Wert ist die Anzahl der folgenden Bytes")]
        public byte[] VersionNumber { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public ID_VERSIONSNR_B(ushort id, byte[] bytes) : base(id)
        {
            // The bytes ahead of offset 3 are skipped, and the collection is read from there.
            int i = 3;
            VersionNumber = ByteCollection.ToValue(bytes, ref i);
        }

        public ID_VERSIONSNR_B(ushort id, string[] data) : base(id)
        {
            int i = 0;
            // Entries after data[0] are not read. An empty array throws IndexOutOfRangeException.
            VersionNumber = ByteCollection.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : ({ByteCollection.ToString(VersionNumber)})";
        }

        public override byte[] ToBytes()
        {
            // The output places Id before the collection.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), ByteCollection.ToBytes(VersionNumber));
        }
        #endregion


    }
}
