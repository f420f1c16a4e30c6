/*
 * Reads a text trace file line by line into either an FSW/PSW keyword list or a nettodata address
 * list. The first line alone fixes the file kind. Every later line goes to that kind's parser,
 * which throws on any line that does not fit, so mixed files are rejected. ReadText then stores
 * only the list for the detected kind in the result and leaves the other property unset.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.FswPswNettodatas
{
    public class FswPswNettodataListReader : TextFileReader
    {
        private enum TraceFileModes
        {
            Undefined,
            FswPsw,     // FSW/PSW
            Nettodata
        }

        protected override FileReaderResult Result()
        {
            return new FswPswNettodataListReaderResult();
        }

        public void RunWorker(string traceFilePath)
        {
            RunWorker(new FswPswNettodataListReaderArgument(traceFilePath));
        }

        protected override bool ReadText(TextStreamReader streamReader, FileReaderArgument argument, FileReaderResult result)
        {
            string line;
            // Stays true only while no line has been read, which marks an empty file.
            var expectingNext = true;

            var traceFileMode = TraceFileModes.Undefined;

            var fswPswList = new FswPswFunctionList();      // For FSW/PSW trace files
            var nettodataList = new NettodataList();        // For nettodata trace files

            while ((line = streamReader.ReadLine()) != null) {
                if (CancellationPending) {
                    return true;
                }

                // Detection runs only for the first line, because afterwards the mode is no longer
                // Undefined or the branch below has already thrown.
                if (traceFileMode == TraceFileModes.Undefined) {
                    traceFileMode = IsFswPswOrNettodata(line);
                }

                if (traceFileMode == TraceFileModes.FswPsw) {
                    ParseFswPsw(fswPswList, line);
                }
                else if (traceFileMode == TraceFileModes.Nettodata) {
                    ParseNettodata(nettodataList, line);
                }
                else {
                    // A first line that matches neither format stops the read with an exception.
                    throw new Exception("Invalid syntax. Not a valid FSW/PSW or nettodata trace file.");
                }

                expectingNext = false;
            }

            // An empty file yields an empty FSW/PSW list rather than no list at all.
            if (traceFileMode == TraceFileModes.FswPsw || expectingNext) {
                ((FswPswNettodataListReaderResult) result).FswPswFunctionList = fswPswList;
            } else if (traceFileMode == TraceFileModes.Nettodata) {
                ((FswPswNettodataListReaderResult) result).NettodataList = nettodataList;
            }

            return false;
        }

        private static TraceFileModes IsFswPswOrNettodata(string line)
        {
            // A single whitespace-free token marks an FSW/PSW file, so such a file must begin with
            // a function keyword; if an indented parameter line comes first, it fails both tests.
            var fswPsw = new Regex(@"^[^\s]+$");
            if (fswPsw.IsMatch(line)) {
                return TraceFileModes.FswPsw;
            }

            // A nettodata line is B or M, an 8-digit address, a 4-digit length, and then either
            // one to eight 4-digit or one to sixteen 2-digit uppercase hex values.
            const string pattern = @"^(B|M) [0-9A-F]{8},[0-9A-F]{4},([0-9A-F]{4}(,[0-9A-F]{4}){0,7}|[0-9A-F]{2}(,[0-9A-F]{2}){0,15})$";
            var nettodata = new Regex(pattern);
            if (nettodata.IsMatch(line)) {
                return TraceFileModes.Nettodata;
            }

            return TraceFileModes.Undefined;
        }

        private static void ParseFswPsw(FswPswFunctionList fswPswList, string line)
        {
            // Unindented lines are function keywords; lines that start with whitespace are
            // parameter keywords, added through AddParameterKeyword.
            var regexFunctionParameterKeywords = new Regex(@"^((?<functionkeyword>[^\s]+)|[\s]+(?<parameterkeyword>[^\s]+))$");

            var matchFunctionParameterKeywords = regexFunctionParameterKeywords.Match(line);
            if (!matchFunctionParameterKeywords.Success) {
                throw new Exception("Invalid syntax. Not a valid FSW/PSW trace file.");
            }

            string functionKeyword;
            if (!string.IsNullOrEmpty(functionKeyword = matchFunctionParameterKeywords.Groups["functionkeyword"].Value)) { // Not empty
                fswPswList.Add(functionKeyword);
                return;
            }

            string parameterKeyword;
            if (!string.IsNullOrEmpty(parameterKeyword = matchFunctionParameterKeywords.Groups["parameterkeyword"].Value)) { // Not empty
                fswPswList.AddParameterKeyword(parameterKeyword);
                return;
            }

            throw new Exception("Invalid syntax. Not a valid FSW/PSW trace file.");
        }

        private void ParseNettodata(NettodataList nettodataList, string line)
        {
            var regexNettodataBlocks = new Regex($"^(?<type>B|M) (?<blockaddress>[0-9A-F]{{8}}),(?<length>[0-9A-F]{{4}}),(?<data>([0-9A-F]{{2}}(,[0-9A-F]{{2}}){{0,15}}|[0-9A-F]{{4}}(,[0-9A-F]{{4}}){{0,7}}))$");

            var matchNettodataBlocks = regexNettodataBlocks.Match(line);
            if (!matchNettodataBlocks.Success ||
                !uint.TryParse(matchNettodataBlocks.Groups["blockaddress"].Value, NumberStyles.HexNumber, null, out var blockAddress) ||
                !ushort.TryParse(matchNettodataBlocks.Groups["length"].Value, NumberStyles.HexNumber, null, out var length)) {
                throw new Exception("Invalid syntax. Not a valid nettodata trace file.");
            }

            var type = matchNettodataBlocks.Groups["type"].Value;
            var data = matchNettodataBlocks.Groups["data"].Value.Split(new [] { ',' });

            // Type B needs as many values as the length field and type M twice as many, so M data
            // always comes in whole pairs; a length of 0 never passes, since at least one value is
            // required. For example, M with length 0002 needs four values.
            if (type != "B" || data.Length != length) {
                if (type != "M" || data.Length != (length *2)) {
                    throw new Exception("Invalid syntax. Not a valid nettodata trace file.");
                }
            }

            AddNettodata(nettodataList, type, blockAddress, data);
        }

        private void AddNettodata(NettodataList nettodataList, string type, uint blockAddress, string[] data)
        {
            // Each B value gets its own address, counting up by one, and a mask of 255 or 65535
            // depending on its digit count; only the first entry carries the value count as a
            // positive length.
            if (type == "B") {
                for (var i = 0; i < data.Length; i++) {
                    nettodataList.Add((uint) (blockAddress + i), ushort.Parse(data[i], NumberStyles.HexNumber), data[i].Length == 2 ? (ushort) 255 : (ushort) 65535, i == 0 ? data.Length : 0);
                }
                return;
            }

            // M data is read as pairs of mask then value, with the address stepping by two per
            // pair, and the first entry carries the negated pair count. For example, "M
            // 00001000,0002,FF00,1200,00FF,0034" gives address 00001000 with value 1200, mask FF00
            // and length -2, then 00001002 with value 0034 and mask 00FF.
            for(var i = 0; i < data.Length; i += 2) { 
                nettodataList.Add((uint) (blockAddress + i), ushort.Parse(data[i + 1], NumberStyles.HexNumber), ushort.Parse(data[i], NumberStyles.HexNumber), i == 0 ? -data.Length / 2 : 0);
            }
        }
    }
}
