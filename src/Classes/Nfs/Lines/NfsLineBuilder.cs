using System.Text;
using System.Text.RegularExpressions;

namespace ElveBex.Classes.Nfs.Lines
{
    /// <summary>
    /// This class builds the <see cref="NfsLine"/>s of a NFS file.
    /// </summary>
    public static class NfsLineBuilder
    {
        /// <summary>
        /// Builds a hex line (hex digit pairs), a keyword line (a keyword, spaces and 4 hex digits)
        /// or else a comment line, such as an empty one or one starting with //.
        /// </summary>
        public static NfsLine BuildLine(byte[] bytes, long position, int lineNr)
        {
            var text = Encoding.ASCII.GetString(bytes).TrimEnd('\n').TrimEnd('\r');

            if (Regex.IsMatch(text, "^([0-9A-Fa-f]{2})+$"))
            {
                return new HexLine(bytes, position, text);
            }
            if (Regex.IsMatch(text, "^[A-Z_a-z][0-9A-Z_a-z]* +[0-9A-Fa-f]{4}$"))
            {
                return new KeywordLine(bytes, position, text.Length - 4);
            }

            return new CommentLine(bytes, position, lineNr);
        }
    }
}
