/*
 * Checks the NFS checksum reader/writer on files in a temporary folder. Each test writes a file,
 * runs the worker through Workers.Run and inspects the completion. A file with wrong checksums
 * must be rewritten exactly into Right and reported as changed, while Right itself stays
 * unchanged. Invalid files must be refused with an exception and left as written.
 */
using System.IO;
using ElveBex.Classes.Nfs;
using ElveBex.Tests.Helpers;
using Xunit;

namespace ElveBex.Tests
{
    public class NfsTests
    {
        /// <summary>
        /// The first row differs from this text only in the digits after CRC and END, and those are
        /// lowercase there.
        /// </summary>
        private const string Right = "// CRC 0000\r\n3132333435\r\nCRC A455\r\n\r\n36373839\r\nEND BB3D";

        /// <summary>
        /// The CRC runs over the bytes of all hex lines above each keyword line; only the checksum
        /// digits are rewritten, comment and blank lines are left alone.
        /// </summary>
        [Theory]
        [InlineData("// CRC 0000\r\n3132333435\r\nCRC 0000\r\n\r\n36373839\r\nEND a455", true)]
        [InlineData(Right, false)]
        public void ChecksumsAreWrittenInPlace(string text, bool changed)
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    var path = folder.WriteText("A.0pa", text);
                    var worker = new NfsChecksumFileReaderWriter();
                    var completed = Workers.Run(worker, () => worker.RunWorker(path, false, false));

                    Assert.Equal(changed, ((NfsChecksumFileReaderWriterResult)completed.Result).ChecksumChanged);
                    Assert.Equal(Right, File.ReadAllText(path));
                }
            });
        }

        [Theory]
        [InlineData("3132\nCRC 0000\n\0")]
        [InlineData(null)]
        public void InvalidFilesAreRefused(string text)
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    // The null row builds its text here: one line of 1026 hex digits followed by a
                    // CRC line.
                    text = text ?? new string('3', 1026) + "\nCRC 0000\n";
                    var path = folder.WriteText("A.0pa", text);
                    var worker = new NfsChecksumFileReaderWriter();
                    var completed = Workers.Run(worker, () => worker.RunWorker(path, false, false));

                    Assert.StartsWith("Not a valid NFS file", completed.Exception.Message);
                    // A refused file must keep its bytes.
                    Assert.Equal(text, File.ReadAllText(path));
                }
            });
        }
    }
}
