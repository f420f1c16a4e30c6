/*
 * Holds the ECU software number as one string named NO_SOFTWARENR. It is read from bytes after
 * offset 3 or from the first text token, and written back as the Id word and the string through
 * DatenByte.MergeWithParity.
 */
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    public class NO_SOFTWARENR_S : DatenField
    {
        public override string IdName
        {
            get { return "NO_SOFTWARENR"; }
        }

        /// <summary>
        /// Software number of the ECU
        /// </summary>
        public string SoftwareNumber { get; }

        public NO_SOFTWARENR_S(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            SoftwareNumber = String.ToValue(bytes, ref index);
        }

        public NO_SOFTWARENR_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // Only the first token is read; any further tokens are ignored.
            SoftwareNumber = String.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : " + String.ToString(SoftwareNumber);
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                String.ToBytes(SoftwareNumber)
            );
        }
    }
}
