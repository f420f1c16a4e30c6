using System;

namespace ElveBex.Classes.Nfs
{
    /// <summary>
    /// This class represents a buffer to read a NFS file, line by line.
    /// </summary>
    public class NfsBuffer
    {
        #region Private fields

        /// <summary>
        /// The bytes in the buffer.
        /// </summary>
        private readonly byte[] _bytes;

        /// <summary>
        /// The current index in the buffer.
        /// </summary>
        private int _index;

        #endregion

        /// <summary>
        /// Each line gets a fixed 1024-byte capacity. The buffer never grows, so a longer line
        /// makes Read throw.
        /// </summary>
        public NfsBuffer()
        {
            _bytes = new byte[1024];
            _index = 0;
        }

        #region Public methods

        /// <summary>
        /// Reads the character and puts it in the buffer.
        /// </summary>
        /// <param name="character">The character.</param>
        /// <returns><see langword="true"/> when the NFS line is complete; otherwise, <see langword="false"/>.</returns>
        public bool Read(byte character)
        {
            // The check runs before the write. A 1025th byte arriving before a newline rejects the
            // whole file.
            if (_index >= _bytes.Length)
            {
                throw new Exception("Not a valid NFS file.");
            }

            _bytes[_index] = character;
            _index++;

            // The newline byte stays in the buffer, so GetBytes returns the line including its
            // terminator.
            return character == '\n';
        }

        /// <summary>
        /// Only the index is reset. Old bytes remain, but GetBytes never returns anything past the
        /// index.
        /// </summary>
        public void Clear() { _index = 0; }

        /// <summary>
        /// Returns a copy of the bytes read since the last Clear. This is an empty array if nothing
        /// was read.
        /// </summary>
        public byte[] GetBytes()
        {
            var result = new byte[_index];
            Array.Copy(_bytes, result, _index);
            return result;
        }

        #endregion
    }
}
