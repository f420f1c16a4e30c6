using System;

namespace ElveBex.Classes.Nfs.Lines
{
    /// <summary>
    /// This class represents a line of hex digit pairs in a NFS file.
    /// </summary>
    public class HexLine : NfsLine
    {
        public HexLine(byte[] bytes, long position, string text)
            : base(bytes, position)
        {
            CrcBytes = new byte[text.Length / 2];
            for (var i = 0; i < CrcBytes.Length; i++)
            {
                CrcBytes[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
        }

        #region Public properties

        /// <summary>
        /// Gets the bytes that the hex digit pairs stand for; they go into the running CRC.
        /// </summary>
        public byte[] CrcBytes { get; }

        #endregion
    }
}
