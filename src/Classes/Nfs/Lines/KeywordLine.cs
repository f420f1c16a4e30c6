using System;
using System.Text;

namespace ElveBex.Classes.Nfs.Lines
{
    /// <summary>
    /// This class represents a line with a keyword and the checksum (4 hex digits) of the hex lines
    /// above it in a NFS file.
    /// </summary>
    public class KeywordLine : NfsLine
    {
        #region Private fields

        /// <summary>
        /// The index of the checksum in the bytes.
        /// </summary>
        private readonly int _checksumIndex;

        #endregion

        public KeywordLine(byte[] bytes, long position, int checksumIndex)
            : base(bytes, position)
        {
            _checksumIndex = checksumIndex;
        }

        #region Public methods

        /// <summary>
        /// Puts the CRC in place of the checksum when it differs, and sets ChecksumChanged.
        /// </summary>
        public void SetCrc(ushort crc, int lineNr)
        {
            if (Convert.ToUInt16(Encoding.ASCII.GetString(Bytes, _checksumIndex, 4), 16) != crc)
            {
                Encoding.ASCII.GetBytes(crc.ToString("X4"), 0, 4, Bytes, _checksumIndex);
                ChecksumChanged = true;
            }
        }

        #endregion
    }
}
