/*
 * Holds one string that is read from a byte record at offset 3 or from the first string entry. It
 * is printed after the name, or serialised after Id.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class INDEX_S : DatenField
    {
        #region Properties

        public override string IdName => "INDEX";

        /// <summary>
        /// E.g. 10C61514
        /// </summary> 
        [Display("Codierindex des Steuergerätes (ID des Software-Containers innerhalb der SGBD)")]
        public string Name { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public INDEX_S(ushort id, byte[] bytes) : base(id)
        {
            // Reading starts at offset 3, and the bytes before it are not part of the value.
            int i = 3;
            Name = String.ToValue(bytes, ref i);
        }

        public INDEX_S(ushort id, string[] data) : base(id)
        {
            int i = 0;
            // Only data[0] is used. An empty array throws IndexOutOfRangeException.
            Name = String.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Name)}";
        }

        public override byte[] ToBytes()
        {
            // Id is written before the string.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Name));
        }
        #endregion
    }
}
