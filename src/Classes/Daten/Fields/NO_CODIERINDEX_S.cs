/*
 * Holds the ECU coding number as one string named NO_CODIERINDEX. It is read from a record after
 * offset 3 or from the first text token, printed after the name, and written as the Id word plus
 * the string through DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class NO_CODIERINDEX_S : DatenField
    {
        public override string IdName
        {
            get { return "NO_CODIERINDEX"; }
        }

        /// <summary>
        /// Coding number of the ECU
        /// </summary>
        public string CodingNumber { get; }

        public NO_CODIERINDEX_S(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            // Only one string is parsed, starting after the first three bytes.
            CodingNumber = String.ToValue(bytes, ref index);
        }

        public NO_CODIERINDEX_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            CodingNumber = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : " + String.ToString(CodingNumber);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(CodingNumber)
            );
        }
    }
}
