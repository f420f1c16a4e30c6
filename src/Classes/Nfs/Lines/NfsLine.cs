using System.IO;

namespace ElveBex.Classes.Nfs.Lines
{
    /// <summary>
    /// This class represents a line in a NFS file, with its bytes and the stream position after it.
    /// </summary>
    public abstract class NfsLine
    {
        #region Private fields

        /// <summary>
        /// The stream position after the line.
        /// </summary>
        private readonly long _position;

        #endregion

        protected NfsLine(byte[] bytes, long position)
        {
            Bytes = bytes;
            _position = position;
        }

        #region Public properties

        /// <summary>
        /// Gets the value indicating whether the line holds a checksum that was changed.
        /// </summary>
        public virtual bool ChecksumChanged { get; protected set; }

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets the bytes of the line, its line end included.
        /// </summary>
        protected byte[] Bytes { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Writes the line back in its place in the stream.
        /// </summary>
        public void Write(Stream stream)
        {
            stream.Position = _position - Bytes.Length;
            stream.Write(Bytes, 0, Bytes.Length);
        }

        #endregion
    }
}
