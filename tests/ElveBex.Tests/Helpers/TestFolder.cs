/*
 * Creates a uniquely named temporary folder for one test, writes text and binary DATEN files into
 * it at relative paths, and deletes it with everything in it on Dispose. WriteDaten first saves
 * the disassembled text, then reads it with the program's own reader and writes the binary file
 * with its DATEN writer, so the test data is built as the program builds it.
 */
using System;
using System.IO;
using System.Text;
using ElveBex.Classes.Daten;

namespace ElveBex.Tests.Helpers
{
    /// <summary>
    /// A temporary folder that a test fills with its files and that is deleted afterwards.
    /// </summary>
    public sealed class TestFolder : IDisposable
    {
        public string Path { get; }

        public TestFolder()
        {
            // A Guid in "N" format is 32 hex digits with no hyphens, so every test gets a folder
            // of its own.
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "elvebex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string File(string relativePath)
        {
            // Backslashes become the platform separator, so Windows-style relative paths also work
            // elsewhere. The parent folders are created so that callers can write at once.
            var path = System.IO.Path.Combine(Path, relativePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            return path;
        }

        public string WriteText(string relativePath, string text, int codePage = 1252)
        {
            var path = File(relativePath);
            System.IO.File.WriteAllText(path, text, Encoding.GetEncoding(codePage));
            return path;
        }

        /// <summary>
        /// Writes a binary DATEN file from its disassembled text (../shared/FORMATS.md), assembled
        /// by the program's own reader and writer.
        /// </summary>
        public string WriteDaten(string relativePath, string disassembledText)
        {
            var path = File(relativePath);
            var textPath = path + ".disassembled.txt";
            System.IO.File.WriteAllText(textPath, disassembledText, Encoding.GetEncoding(DatenFile.CodePage));

            var reader = new DisassembledDatenFileReader();
            var read = Workers.Run(reader, () => reader.RunWorker(textPath));
            // A reader result of any other type counts as failure, and the reader's exception
            // message goes into the thrown error.
            if (!(read.Result is DisassembledDatenFileReaderResult result))
                throw new InvalidOperationException("Not a disassembled DATEN text: " + read.ExceptionMessage);

            var writer = new DatenFileWriter();
            var written = Workers.Run(writer, () => writer.RunWorker(path, result.DatenFile));
            if (!written.Success)
                throw new InvalidOperationException("Could not write " + path + ": " + written.ExceptionMessage);

            // The intermediate text file is removed, leaving only the binary DATEN file in the
            // folder.
            System.IO.File.Delete(textPath);
            return path;
        }

        public void Dispose()
        {
            // Errors are swallowed, so a file that is still held open does not make an otherwise
            // passing test fail.
            try { Directory.Delete(Path, true); } catch { /* ignored */ }
        }
    }
}
