/*
 * Holds a single string that is taken from a byte record starting at offset 3 or from the first
 * string entry. It is shown after the name, or serialised after Id.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class NO_VERSIONSNR_S : DatenField
    {
        #region Properties
        public override string IdName => "NO_VERSIONSNR";

        [Display("Versionsnummer eines Vorgänger-Datensatz für den IBS (CBS) - SGBD-Ident!")]
        public string VersionNumber { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public NO_VERSIONSNR_S(ushort id, byte[] bytes) : base(id)
        {
            // The bytes before offset 3 are skipped, and the string is read from there.
            int i = 3;
            VersionNumber = String.ToValue(bytes, ref i);
        }

        public NO_VERSIONSNR_S(ushort id, string[] data) : base(id)
        {
            int i = 0;
            // Only data[0] matters here. An empty array throws IndexOutOfRangeException.
            VersionNumber = String.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(VersionNumber)}";
        }

        public override byte[] ToBytes()
        {
            // The string is written after Id.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(VersionNumber));
        }
        #endregion
    }
}
