using System.Collections.Generic;

namespace ElveBex.Classes.Nfs.Lines
{
    /// <summary>
    /// This class represents a list of <see cref="NfsLine"/>s.
    /// </summary>
    public class NfsLines : List<NfsLine>
    {
        /// <summary>
        /// Holds the lines queued for rewriting, in the order they were read.
        /// </summary>
        public NfsLines()
        {
        }
    }
}
