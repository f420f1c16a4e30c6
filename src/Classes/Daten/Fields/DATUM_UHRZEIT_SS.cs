/*
 * Holds a date string and a time string that are built from a byte record or a string row. They
 * are written back as text or bytes, with the date before the time.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class DATUM_UHRZEIT_SS : DatenField
    {
        #region Properties

        public override string IdName => "DATUM_UHRZEIT";

        /// <summary>
        /// E.g. 24.01.96
        /// </summary> 
        [Display("Erstellungsdatum des Steuergerätes")]
        public string Date { get; }

        /// <summary>
        /// E.g. 11:45
        /// </summary> 
        [Display("SGBD-Erstellungszeit HH:MM:SS")]
        public string Time { get; }
        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues
        /// </summary>
        /// <param name="bytes">Sgbd Byte[]</param>
        public DATUM_UHRZEIT_SS(ushort id, byte[] bytes) : base(id)
        {
            // Values start at offset 3, and the bytes before it are not read. Both reads share i
            // by reference, so Time is read from where the Date read stopped.
            int i = 3;
            Date = String.ToValue(bytes, ref i);
            Time = String.ToValue(bytes, ref i);
        }

        public DATUM_UHRZEIT_SS(ushort id, string[] data) : base(id)
        {
            // Entry 0 is the date and entry 1 the time. An array with fewer than two entries
            // throws IndexOutOfRangeException.
            int i = 0;
            Date = String.ToValue(data[i++]);
            Time = String.ToValue(data[i]);
        }
        #endregion
        #region Methoden

        public override string ToString()
        {
            return $"{IdName} : {String.ToString(Date)} {String.ToString(Time)}";
        }

        public override byte[] ToBytes()
        {
            // Id is written ahead of Date and Time, in the order the byte constructor reads them
            // back.
            return DatenByte.MergeWithParity(Word.ToBytes(Id), String.ToBytes(Date), String.ToBytes(Time));
        }
        #endregion
    }
}
