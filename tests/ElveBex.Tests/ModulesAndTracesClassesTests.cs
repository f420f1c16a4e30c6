/*
 * Exercises the module and trace readers without the panels. Each test writes a DATEN folder with
 * DataFolder.Write. It then reads the chassis configuration, option list, keyword lists and
 * function list through their background workers, and goes on to read traces, build difference
 * lists or format a value. Every worker runs through Read, which turns a reported error into an
 * InvalidOperationException. Outcome turns that exception back into its message, so a theory can
 * test a listing or an error text with one Contains check.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.ChassisConfiguration;
using ElveBex.Classes.Differences;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Options;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Classes.Translations;
using ElveBex.Tests.Helpers;
using Xunit;

namespace ElveBex.Tests
{
    public class ModulesAndTracesClassesTests
    {
        /// <summary>
        /// Each row gives module records and a text the outcome must contain. The middle rows must
        /// be refused with the given message. The last row also replaces the option records, and
        /// aktiv then lists no option.
        /// </summary>
        [Theory]
        [InlineData(DataFolder.ModuleRecords, "LICHT_AUTO  -  AUTOMATIC LIGHT aktiv=01/OPTION_LICHT nicht_aktiv=00 HUPE_TON wert_01=1234")]
        [InlineData("PARZUWEISUNG_FSW : {} 00000011 0002 0002 {} (FF) {} {}\nPARZUWEISUNG_PSW1 : 0003 (12)\nPARZUWEISUNG_PSW2 : (34)\n", "HUPE_TON wert_01=1234")]
        [InlineData("PARZUWEISUNG_FSW : {} 00000010 0001 0009 {} (01) {} {}\n", "Unknown function keyword")]
        [InlineData("PARZUWEISUNG_FSW : {} 00000010 0001 0001 {} (01) {} {}\nPARZUWEISUNG_PSW1 : 0009 (01)\n", "Unknown parameter keyword")]
        [InlineData("PARZUWEISUNG_FSW : {} 00000010 0001 0001 {} (01) {} {}\nPARZUWEISUNG_PSW2 : (01)\n", "Invalid syntax")]
        [InlineData(DataFolder.ModuleRecords, "LICHT_AUTO  -  AUTOMATIC LIGHT aktiv=01 nicht_aktiv=00", "FSW_PSW : 0001 0001\nFSW_PSW : 0001 0001\n")]
        public void ModuleIsReadWithItsKeywordsOrRefused(string moduleRecords, string expected, string optionRecords = DataFolder.OptionRecords)
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    var daten = DataFolder.Write(folder, moduleRecords, optionRecords);
                    // The outcome joins the functions with spaces. Each function is its text
                    // followed by " keyword=HEX" for each parameter, plus "/options" when it has
                    // any. For example, data 12 34 gives "wert_01=1234".
                    var outcome = Outcome(() => string.Join(" ", ReadModule(daten).OfType<FunctionListItemFunction>().Select(function =>
                        function.Text + string.Concat(function.Nodes.Cast<ParameterListItem>().Select(parameter => " " + parameter.Keyword + "=" + Hex(parameter.Data) + (string.IsNullOrEmpty(parameter.Options) ? "" : "/" + parameter.Options))))));

                    Assert.Contains(expected, outcome);
                }
            });
        }

        /// <summary>
        /// The module's memory structure is set by replacing "BYTE" in the records. In the WORDMSB
        /// row the trace gives word masks and values. The last rows must fail with the given
        /// messages.
        /// </summary>
        [Theory]
        [InlineData("BYTE", DataFolder.FswPswTrace, "aktiv wert_01")]
        [InlineData("BYTE", DataFolder.NettodataTrace, "aktiv wert_01")]
        [InlineData("WORDMSB", "M 00000008,0001,01FF,0112\nM 00000009,0001,FF00,3400\n", "aktiv wert_01")]
        [InlineData("BYTE", "NEBEL\n", "Unresolved function keyword \"NEBEL\"")]
        [InlineData("BYTE", "LICHT_AUTO\n  blinken\n", "Unresolved parameter keyword \"blinken\"")]
        [InlineData("BYTE", "M 00000010,0001,03,01\n", "Unresolved data")]
        [InlineData("BYTE", "B 00000008,0001,0112\n", "has word values but module expects byte values")]
        public void TraceIsReadStrictlyAgainstTheModule(string memoryStructure, string trace, string expected)
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    var module = ReadModule(DataFolder.Write(folder, DataFolder.ModuleRecords.Replace("\"BYTE\"", "\"" + memoryStructure + "\"")));
                    // The outcome lists the keywords of the checked parameters over all trace
                    // functions, in order.
                    var outcome = Outcome(() => string.Join(" ", ReadTrace(folder, module, "TRACE.TRC", trace, true).SelectMany(item => item.Nodes.Cast<TraceParameterListItem>()).Where(parameter => parameter.Checked).Select(parameter => parameter.Keyword)));

                    Assert.Contains(expected, outcome);
                }
            });
        }

        /// <summary>
        /// The FSW_PSW trace is read strictly and the nettodata trace is not. Each parameter shows
        /// two digits: checked in trace 1, then checked in trace 2. "aktiv:10" means only the first
        /// trace sets it. Equal traces give an empty list and "No" in the file.
        /// </summary>
        [Theory]
        [InlineData(DataFolder.NettodataTrace, "", "No")]
        [InlineData("M 00000010,0001,01,00\nB 00000011,0002,12,34\n", "CODIERDATEN | LICHT_AUTO aktiv:10 nicht_aktiv:01", "Yes")]
        [InlineData("M 00000010,0001,03,01\nB 00000011,0002,12,34\n", "CODIERDATEN | <UNGELÖST> <tatsächlich>:01", "Yes (in control unit data)")]
        public void DifferenceListHoldsWhatOneTraceAloneSets(string nettodataTrace, string expected, string differences)
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    var module = ReadModule(DataFolder.Write(folder));
                    var trace1 = ReadTrace(folder, module, "FSW_PSW.TRC", DataFolder.FswPswTrace, true);
                    var trace2 = ReadTrace(folder, module, "NETTODAT.TRC", nettodataTrace, false);

                    var reader = new DifferenceFunctionListReader();
                    // The list's own items are compared, and the file written from the same list
                    // must contain the matching Differences line.
                    var list = Read<DifferenceFunctionListReaderResult>(reader, () => reader.RunWorker(trace1, trace2)).DifferenceFunctionList;
                    var writer = new DifferenceFunctionListWriterComponent();
                    var path = folder.File("differences.txt");
                    Workers.Run(writer, () => writer.Write(path, list, ListWriter.SortModes.Keyword, DataFolder.Chassis, DataFolder.Module, false, false, false));

                    Assert.Equal(expected, string.Join(" | ", list.Select(item => item.Keyword + string.Concat(item.Nodes.Cast<DifferenceParameterListItem>().Select(parameter => " " + parameter.Keyword + ":" + (parameter.Checked1 ? 1 : 0) + (parameter.Checked2 ? 1 : 0))))));
                    Assert.Matches(@"Differences +: " + Regex.Escape(differences) + "\r?\n", File.ReadAllText(path));
                }
            });
        }

        /// <summary>
        /// A parameter's value is its data on its keyword's scale, here 1/25 %.
        /// </summary>
        [Fact]
        public void ValueIsShownOnTheKeywordsScale()
        {
            // 125 steps of 1/25 % are 125 / 25 = 5 %.
            Assert.Equal("5 %", Classes.Formulas.Formulas.ToString(DataFolder.Chassis, DataFolder.Module, DataFolder.CodingIndex, "PWM_INIT", new byte[] { 0xFF }, new byte[] { 125 }));
        }

        /// <summary>
        /// The chassis configuration is read first, because the option reader needs its CvtName and
        /// the keyword readers need its SwtIndex. The chassis folder is the DATEN path plus the
        /// chassis name and a trailing separator.
        /// </summary>
        private static FunctionList ReadModule(string daten)
        {
            var chassisFolder = daten + DataFolder.Chassis + Path.DirectorySeparatorChar;
            var configurationReader = new ChassisConfigurationReader();
            var configuration = Read<ChassisConfigurationReaderResult>(configurationReader, () => configurationReader.RunWorker(DataFolder.Chassis, daten)).ChassisConfiguration;
            var optionReader = new OptionListReader();
            var options = Read<OptionListReaderResult>(optionReader, () => optionReader.RunWorker(chassisFolder, configuration.CvtName)).OptionList;
            var translations = new TranslationList();
            // This translation is what makes the function text read "LICHT_AUTO  -  AUTOMATIC
            // LIGHT".
            translations.Add("LICHT_AUTO", "AUTOMATIC LIGHT");

            var reader = new FunctionListReader();
            // The Fsw and Psw keyword lists come before the translations and the Asw list after
            // them, in the order RunWorker takes them.
            return Read<FunctionListReaderResult>(reader, () => reader.RunWorker(daten, DataFolder.Chassis, DataFolder.Module, DataFolder.CodingIndex,
                Keywords(chassisFolder, configuration.SwtIndex, KeywordListReader.KeywordListTypes.Fsw), Keywords(chassisFolder, configuration.SwtIndex, KeywordListReader.KeywordListTypes.Psw),
                translations, Keywords(chassisFolder, configuration.SwtIndex, KeywordListReader.KeywordListTypes.Asw), options)).FunctionList;
        }

        private static KeywordList Keywords(string chassisFolder, string swtIndex, KeywordListReader.KeywordListTypes type)
        {
            var reader = new KeywordListReader();
            return Read<KeywordListReaderResult>(reader, () => reader.RunWorker(chassisFolder, swtIndex, type)).KeywordList;
        }

        /// <summary>
        /// The trace text is written to a file and split into FSW/PSW and nettodata lists. Both
        /// lists are then resolved against the module, with strict passed for both strictness
        /// arguments.
        /// </summary>
        private static TraceFunctionList ReadTrace(TestFolder folder, FunctionList module, string name, string text, bool strict)
        {
            var path = folder.WriteText(name, text);
            var listReader = new FswPswNettodataListReader();
            var lists = Read<FswPswNettodataListReaderResult>(listReader, () => listReader.RunWorker(path));
            var reader = new TraceFunctionListReader();
            return Read<TraceFunctionListReaderResult>(reader, () => reader.RunWorker(path, module, lists.FswPswFunctionList, lists.NettodataList, strict, strict)).TraceFunctionList;
        }

        /// <summary>
        /// A worker's reported exception is rethrown as an InvalidOperationException carrying its
        /// message, so Outcome can catch it. Otherwise the result is cast to the caller's result
        /// type.
        /// </summary>
        private static T Read<T>(BackgroundWorkerBase worker, Action start) where T : BackgroundWorkerResult
        {
            var completed = Workers.Run(worker, start);
            if (completed.Exception != null) throw new InvalidOperationException(completed.ExceptionMessage);
            return (T)completed.Result;
        }

        private static string Outcome(Func<string> read)
        {
            try { return read(); }
            catch (InvalidOperationException e) { return e.Message; }
        }

        private static string Hex(byte[] data)
        {
            // Two uppercase digits per byte: { 0x12, 0x34 } gives "1234".
            return string.Concat(data.Select(b => b.ToString("X2")));
        }
    }
}
