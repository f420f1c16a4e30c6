namespace ElveBex.Classes.Nfs.Lines
{
    /// <summary>
    /// This class represents a line with a comment in a NFS file.
    /// </summary>
    public class CommentLine : NfsLine
    {
        public CommentLine(byte[] bytes, long position, int lineNr)
            : base(bytes, position)
        {
        }

        #region Public properties

        /// <summary>
        /// Comment lines never report a changed checksum, so they are never queued for rewriting.
        /// </summary>
        public override bool ChecksumChanged => false;

        #endregion
    }
}
