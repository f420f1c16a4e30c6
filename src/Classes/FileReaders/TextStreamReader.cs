/*
 * StreamReader that keeps a one-based line and column count as characters or lines are read.
 */
using System.IO;
using System.Text;

namespace ElveBex.Classes.FileReaders
{
    public class TextStreamReader : StreamReader
    {
        public long Line { get; set; } = 0x1;
        public long Column { get; set; } = 0x1;
        public TextStreamReader(string path) : base(path) { }
        public TextStreamReader(string path, Encoding encoding) : base(path, encoding) { }
        public TextStreamReader(Stream stream, Encoding encoding) : base(stream, encoding) { }
        public override int Read()
        {
            int result = base.Read();
            if (result > -0x1)
            {
                if (result == 0xA) { Column = 0x1; Line++; }
                else Column++;
            }
            return result;
        }
        public override string ReadLine()
        {
            string result = base.ReadLine();
            if (result != null) { Column = 0x1; Line++; }
            return result;
        }
    }
}
