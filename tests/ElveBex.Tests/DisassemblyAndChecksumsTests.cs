/*
 * Drives the DisassemblyAndChecksums panel of a freshly started main window, and the readers,
 * writers and DatenFile behind it, then checks the files they leave. A panel test sets the panel's
 * folders, queues answers for the dialogs the job will show, starts the job by checking a path and
 * waits for its log line before the window closes. File contents are asserted only after that. A
 * rule test runs a reader or writer on its own and reads the message of its completed arguments,
 * or round-trips DatenFile records between text and bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Components.PathTextBox;
using ElveBex.Panels;
using ElveBex.Tests.Helpers;
using Xunit;

namespace ElveBex.Tests
{
    public class DisassemblyAndChecksumsTests
    {
        /// <summary>
        /// The exact bytes the text of AssemblesDisassembledFileToItsBytes must assemble to,
        /// compared as a whole.
        /// </summary>
        private const string SgDaten = "07 00 01 01 02 03 04 05 06 07 06 01 00 02 08 0B 05 00 03 10 00 53 47 00 02 02 00 04 53 00 55 05 00 05 4E 41 4D 45 00 07 00 00 FF FF 02 10 00 58 00 4A";

        /// <summary>
        /// Expects pairs of hex digits separated by single spaces; a doubled or trailing space
        /// yields an empty token, which the base-16 conversion rejects.
        /// </summary>
        private static byte[] Hex(string hex) => hex.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();

        #region Jobs through the panel

        /// <summary>
        /// With the chassis configuration beside it the text names the keywords; without it the
        /// NoChassisConfigurationFileFound dialog is answered with OK.
        /// </summary>
        [Theory]
        [InlineData(true, "FSW_PSW : 0001 0002 // LICHT_AUTO aktiv")]
        [InlineData(false, "FSW_PSW : 0001 0002")]
        public void DisassemblesDatenFile(bool chassisConfiguration, string line)
        {
            // The folder outlives the window, so the text written by the job can still be read
            // after WithPanel returns.
            using (var folder = new TestFolder())
            {
                if (chassisConfiguration)
                    WriteChassisConfiguration(folder);
                // Both cases use the same DATEN file in DATEN\CH; the only difference is whether
                // the configuration and keyword lists lie beside it.
                var daten = folder.WriteDaten(@"DATEN\CH\X.C01", FswPswDaten);
                var text = folder.File(@"TEXT\X.C01.txt");

                WithPanel((panel, logged) =>
                {
                    panel.TextExportFolderPath = Path.GetDirectoryName(text);
                    // With the configuration one dialog is answered; without it the extra
                    // NoChassisConfigurationFileFound dialog is answered OK as well, so the job
                    // disassembles without keyword names instead of asking for a file.
                    Ui.AnswerDialogs(chassisConfiguration ? new[] { true } : new[] { true, true });
                    panel.Find<OpenFilePathTextBox>("datenPathTextBox").CheckPath(daten);
                    // The log is matched by prefix, so this returns once any line starts with the
                    // message.
                    Ui.WaitFor(() => logged("Successfully written disassembled DATEN file"));
                });

                // The newline is part of the expectation so that, without configuration, the bare
                // values cannot match the start of a line that goes on with a keyword comment.
                Assert.Contains(line + Environment.NewLine, File.ReadAllText(text));
            }
        }

        /// <summary>
        /// A repeat (F5) reads the chassis configuration again, also after an earlier file went on
        /// without one (OK), so the text names the keywords.
        /// </summary>
        [Fact]
        public void RepeatNamesTheKeywordsAfterAnEarlierFileWentWithoutConfiguration()
        {
            using (var folder = new TestFolder())
            {
                // Only DATEN\CH gets a configuration; the first file lies in DATEN\NONE, where
                // none is found.
                WriteChassisConfiguration(folder);
                var without = folder.WriteDaten(@"DATEN\NONE\A.C01", FswPswDaten);
                var with = folder.WriteDaten(@"DATEN\CH\X.C01", FswPswDaten);
                var text = folder.File(@"TEXT\X.C01.txt");

                Ui.Run(() =>
                {
                    var main = MainWindow.Start("/reset");
                    var panel = main.Find<DisassemblyAndChecksums>("disassemblyAndChecksums");
                    var datenPath = panel.Find<OpenFilePathTextBox>("datenPathTextBox");
                    // Every run logs the same message, so runs are told apart by counting them.
                    Func<int> written = () => main.Log().Count(line => line.StartsWith("Successfully written disassembled DATEN file"));
                    panel.TextExportFolderPath = Path.GetDirectoryName(text);
                    panel.RepeatWithoutConfirmation = true;
                    // By DisassemblesDatenFile's cases, a file without configuration takes two
                    // answers and one with it takes one, which accounts for these three across the
                    // first two runs.
                    Ui.AnswerDialogs(true, true, true);

                    datenPath.CheckPath(without);
                    // Each wait lets a run finish before the next starts, so a later run cannot
                    // overtake an earlier one.
                    Ui.WaitFor(() => written() == 1);
                    datenPath.CheckPath(with);
                    Ui.WaitFor(() => written() == 2);
                    // The repeat run on the same path; it writes X.C01.txt again after the second
                    // run did.
                    datenPath.LoadPath(with);
                    Ui.WaitFor(() => written() == 3);
                    main.Close();
                });

                // Only the last write counts, so the keyword comment shows that the repeat read
                // the configuration afresh rather than keeping the earlier file's choice to go
                // without one.
                Assert.Contains("FSW_PSW : 0001 0002 // LICHT_AUTO aktiv" + Environment.NewLine, File.ReadAllText(text));
            }
        }

        /// <summary>
        /// One definition of FSW_PSW with the data format W,W and a single record of FSW 0001 and
        /// PSW 0002.
        /// </summary>
        private const string FswPswDaten = "SIGNATURE : 01020304050607 08\n---------------\n0010 - FSW_PSW - W,W - FSW,PSW\n---------------\nFSW_PSW : 0001 0002\n";

        /// <summary>
        /// The chassis configuration of DATEN\CH beside its files, with the keyword lists that name
        /// FSW 0001 and PSW 0002.
        /// </summary>
        private static void WriteChassisConfiguration(TestFolder folder)
        {
            // The shared head of the three keyword lists; SWTASW01.DAT gets no entries.
            const string keywords = "SIGNATURE : 01020304050607 08\n---------------\n0001 - SWT_EINTRAG - W,S - ID,NAME\n---------------\n";
            // Index "1" selects the lists ending in 01, as UpdateModuleConfirmation pads an index
            // to two digits when it names SWTPSW01.DAT.
            folder.WriteDaten(@"DATEN\CH\CH_CONF.BAP", "SIGNATURE : 01020304050607 08\n---------------\n0001 - SWTINDEX - S - INDEX\n---------------\nSWTINDEX : \"1\"\n");
            folder.WriteDaten(@"DATEN\CH\SWTASW01.DAT", keywords);
            // FSW 0001 is named LICHT_AUTO and PSW 0002 aktiv, which produces the comment "//
            // LICHT_AUTO aktiv" on the record line.
            folder.WriteDaten(@"DATEN\CH\SWTFSW01.DAT", keywords + "SWT_EINTRAG : 0001 \"LICHT_AUTO\"\n");
            folder.WriteDaten(@"DATEN\CH\SWTPSW01.DAT", keywords + "SWT_EINTRAG : 0002 \"aktiv\"\n");
        }

        /// <summary>
        /// A message dialog, shown as the program shows it, holds its whole message and button
        /// captions.
        /// </summary>
        [Fact]
        public void MessageDialogShowsItsWholeTextAndCaptions()
        {
            // The check runs in Shown, after the dialog has laid itself out at its font as the
            // program shows it.
            Ui.Run(() =>
            {
                using (var dialog = new Forms.NoChassisConfigurationFileFound())
                {
                    var cutOff = new string[0];
                    dialog.Shown += (sender, e) =>
                    {
                        // A label is cut off when the height it prefers at its width exceeds its
                        // height. Any other control, meaning the buttons, is cut off when its
                        // caption is at least as wide as it is or when it lies outside the client
                        // area.
                        cutOff = dialog.Controls.Cast<Control>().Where(control => control is Label
                            ? control.GetPreferredSize(new System.Drawing.Size(control.Width, 0)).Height > control.Height
                            : TextRenderer.MeasureText(control.Text, control.Font).Width >= control.Width || !dialog.ClientRectangle.Contains(control.Bounds)).Select(control => control.Text).ToArray();
                        // Closing here ends ShowDialog, so the test goes on without user input.
                        dialog.Close();
                    };
                    dialog.ShowDialog();

                    // The assert runs after the dialog closes; on failure it lists the texts of
                    // the cut-off controls.
                    Assert.Empty(cutOff);
                }
            });
        }

        [Fact]
        public void AssemblesDisassembledFileToItsBytes()
        {
            using (var folder = new TestFolder())
            {
                // One SG definition with the data format S and a single record.
                var text = folder.WriteText(@"TEXT\X.C01.txt", "SIGNATURE : 01020304050607 08\n---------------\n0010 - SG - S - NAME\n---------------\nSG : \"X\"\n");
                var daten = folder.File(@"DATEN\X.C01");

                WithPanel((panel, logged) =>
                {
                    // The assembled DATEN file goes to this folder under the text's name without
                    // .txt, which is where the assert reads it.
                    panel.ZendavoExpertDatenFolderPath = Path.GetDirectoryName(daten);
                    Ui.AnswerDialogs(true);
                    panel.Find<OpenFilePathTextBox>("disassembledDatenPathTextBox").CheckPath(text);
                    Ui.WaitFor(() => logged("Successfully written DATEN file"));
                });

                // The whole file is compared byte for byte, so any extra or missing byte fails the
                // test.
                Assert.Equal(Hex(SgDaten), File.ReadAllBytes(daten));
            }
        }

        [Fact]
        public void UpdatesZstChecksumAfterConfirmation()
        {
            using (var folder = new TestFolder())
            {
                // For "A\nC 00" the stored 00 is wrong: the XOR of 'A' (0x41) and the line feed
                // (0x0A) is 0x4B.
                var zst = folder.WriteText("X.000", "A\nC 00");

                WithPanel((panel, logged) =>
                {
                    Ui.AnswerDialogs(true);
                    panel.Find<OpenFilePathTextBox>("zstChecksumPathTextBox").CheckPath(zst);
                    Ui.WaitFor(() => logged("Updated checksum"));
                });

                // Only the checksum digits change; the text and line endings stay as written.
                Assert.Equal("A\nC 4B", File.ReadAllText(zst));
            }
        }

        /// <summary>
        /// A wrong NFS checksum is written in place after confirmation; right ones need no change;
        /// a file with a 00 byte is refused.
        /// </summary>
        [Theory]
        [InlineData("3132333435\nCRC 0000\n", "Updated checksum(s) in NFS file", "3132333435\nCRC A455\n")]
        [InlineData("3132333435\nCRC A455\n", "No changes were required to NFS file", "3132333435\nCRC A455\n")]
        [InlineData("3132333435\nCRC 0000\n\0", "An error occurred while updating", "3132333435\nCRC 0000\n\0")]
        public void ChecksNfsChecksums(string text, string logged, string expected)
        {
            using (var folder = new TestFolder())
            {
                var nfs = folder.WriteText("X.0pa", text);

                WithPanel((panel, isLogged) =>
                {
                    // Only a case that changes the file gets an answer. The correct file and the
                    // one with a 00 byte show no confirmation.
                    if (expected != text)
                        Ui.AnswerDialogs(true);
                    panel.Find<OpenFilePathTextBox>("nfsChecksumPathTextBox").CheckPath(nfs);
                    Ui.WaitFor(() => isLogged(logged));
                });

                // A refused file is left exactly as it was, trailing 00 included.
                Assert.Equal(expected, File.ReadAllText(nfs));
            }
        }

        /// <summary>
        /// Runs the action on the panel of a freshly started main window, with the window's log.
        /// </summary>
        private static void WithPanel(Action<DisassemblyAndChecksums, Func<string, bool>> action)
        {
            Ui.Run(() =>
            {
                // Every panel test starts from a main window opened with "/reset".
                var main = MainWindow.Start("/reset");
                // Log lines are matched by prefix, so a message may go on with further text such
                // as a path.
                action(main.Find<DisassemblyAndChecksums>("disassemblyAndChecksums"), text => main.Log().Any(line => line.StartsWith(text)));
                main.Close();
            });
        }

        #endregion

        #region Rules

        /// <summary>
        /// A record whose parity byte is not the XOR of the bytes before it, and definitions out of
        /// their order (SIGNATURE2 first; DATAFORMAT where an ID_NAME belongs).
        /// </summary>
        [Theory]
        [InlineData("07 00 01 01 02 03 04 05 06 07 07", "Parity error. Not a valid DATEN file.")]
        [InlineData("01 00 02 08 0B 07 00 01 01 02 03 04 05 06 07 06", "Invalid syntax. Not a valid DATEN file.")]
        [InlineData("07 00 01 01 02 03 04 05 06 07 06 01 00 02 08 0B 02 00 04 53 00 55", "Invalid syntax. Not a valid DATEN file.")]
        public void RefusesDatenFileWithWrongParityOrDefinitionsOutOfOrder(string hex, string message)
        {
            using (var folder = new TestFolder())
            {
                var path = folder.File("X.C01");
                // The same four bytes close every case, so only the leading records differ between
                // them.
                File.WriteAllBytes(path, Hex(hex + " 00 00 FF FF"));

                // The reader runs without the panel or a main window; only its completion
                // arguments are checked.
                var reader = new DatenFileReader();
                BackgroundWorkerCompletedEventArgs read = null;
                Ui.Run(() => read = Workers.Run(reader, () => reader.RunWorker(path)));

                // The message must match exactly, so a parity error and a syntax error are told
                // apart.
                Assert.Equal(message, read.ExceptionMessage);
            }
        }

        /// <summary>
        /// A right checksum stays, a wrong one is written, a 00 byte rejects the file.
        /// </summary>
        [Theory]
        [InlineData("A\nC 4B", "A\nC 4B", null)]
        [InlineData("A\nC 00", "A\nC 4B", null)]
        [InlineData("A\0\nC 4B", "A\0\nC 4B", "Not a valid ZST file.")]
        public void ZstChecksumIsTheXorUpToTheLastLineFeed(string content, string expected, string message)
        {
            using (var folder = new TestFolder())
            {
                var path = folder.WriteText("X.000", content);

                var readerWriter = new ZstChecksumFileReaderWriter();
                BackgroundWorkerCompletedEventArgs run = null;
                // The file is both checked and, where needed, rewritten by this one run.
                Ui.Run(() => run = Workers.Run(readerWriter, () => readerWriter.RunWorker(path, false, false)));

                // A null message means the run completed without error.
                Assert.Equal(message, run.ExceptionMessage);
                // In the third case the file with the 00 byte is refused and left as it was.
                Assert.Equal(expected, File.ReadAllText(path));
            }
        }

        /// <summary>
        /// Every record type reads its text, writes its bytes and reads them back to the same text.
        /// </summary>
        [Theory]
        [InlineData("AENDERUNG_SBSAAABW", "'A' V 'D' 01 02 03 1 (0001)")]
        [InlineData("ALLE_SCHLUESSELWORTE_SB", "'A' 01")]
        [InlineData("ANLIEFERZUSTAND_B", "(01,02)")]
        [InlineData("AT_S", "'A'")]
        [InlineData("AUFTRAGSAUSDRUCK2_AB", "0102 {X}")]
        [InlineData("AUFTRAGSAUSDRUCK_A", "S0001")]
        [InlineData("AUFTRAGSAUSDRUCK_AB", "S0001 {X}")]
        [InlineData("AUFTRAGSAUSDRUCK_SSAB", "'A' 'B' S0001 {X}")]
        [InlineData("BAUREIHE_S", "'A'")]
        [InlineData("BEREICH_S", "'A'")]
        [InlineData("BESTELLUNG_SSSW", "'A' {'D'} {'E'} (0001)")]
        [InlineData("BR_ERSATZ_SS", "'A' 'B'")]
        [InlineData("BR_ZEILE_BS", "01 'A'")]
        [InlineData("CHECKSUMME_B", "01")]
        [InlineData("CHECKSUMME_S", "'A'")]
        [InlineData("CODIERDATENBLOCK_LLWS", "{00000001} 00000010 0002 'A'")]
        [InlineData("CODIERDATENGRUPPEN_S", "'A'")]
        [InlineData("CVT_S", "'A'")]
        [InlineData("DATDIR_S", "'A'")]
        [InlineData("DATEINAME_S", "'A'")]
        [InlineData("DATUM_S", "'A'")]
        [InlineData("DATUM_UHRZEIT_SS", "'A' 'B'")]
        [InlineData("ERGAENZUNG_SBSAAABW", "'A' V 'D' 01 02 03 1 (0001)")]
        [InlineData("ERGAENZUNG_SSSW", "'A' {'D'} {'E'} (0001)")]
        [InlineData("FSW_EINTRAG_SSW", "'A' 'B' (0001)")]
        [InlineData("FSW_PSW_WW", "0001 0002")]
        [InlineData("FSW_W", "0001")]
        [InlineData("GRUNDVERCODUNG_AAABW", "01 02 03 1 (0001)")]
        [InlineData("GRUPPEN_BEZ_SB", "'A' 01")]
        [InlineData("GRUPPE_S", "{'A'}")]
        [InlineData("HERSTELLERDATENBLOCK_LLWS", "{00000001} 00000010 0002 'A'")]
        [InlineData("HISTORIE_SBSAAABW", "'A' V 'D' 01 02 03 1 (0001)")]
        [InlineData("HISTORIE_SSSW", "'A' {'D'} {'E'} (0001)")]
        [InlineData("ID_CODIERINDEX_B", "(01)")]
        [InlineData("ID_HARDWARENR_B", "(01)")]
        [InlineData("ID_SOFTWARENR_B", "(01)")]
        [InlineData("ID_VERSIONSNR_B", "(01)")]
        [InlineData("INDEX_S", "'A'")]
        [InlineData("INDIVID_S", "{'A'}")]
        [InlineData("KENNUNG_ALL_SWW", "'A' 0001 (0002)")]
        [InlineData("KENNUNG_D_WWWW", "0001-0002 (0003-0004)")]
        [InlineData("KENNUNG_K_SSS", "'A' 'B' ('C')")]
        [InlineData("KENNUNG_X_WWWW", "0001-0002 (0003-0004)")]
        [InlineData("KUNDENDIENST_SSSW", "'A' {'D'} {'E'} (0001)")]
        [InlineData("MASKE_SAA", "'A' 01 02")]
        [InlineData("MONTAGEAUFTRAG_SAAABW", "'A' 01 02 03 1 (0001)")]
        [InlineData("NO_CODIERINDEX_S", "'A'")]
        [InlineData("NO_HARDWARENR_S", "'A'")]
        [InlineData("NO_SOFTWARENR_S", "'A'")]
        [InlineData("NO_VERSIONSNR_S", "'A'")]
        [InlineData("NUMSG_W", "0001")]
        [InlineData("PARZUWEISUNG_DIR_LLWWBBAB", "{00000001} 00000010 0002 0003 {X} (01) (+0001) Y")]
        [InlineData("PARZUWEISUNG_FSW_LLWWBBBB", "{00000001} 00000010 0002 0003 {X} (01) {Y} {02}")]
        [InlineData("PARZUWEISUNG_PSW1_WB", "0001 (01)")]
        [InlineData("PARZUWEISUNG_PSW2_B", "(01)")]
        [InlineData("RESERVIERTDATENBLOCK_LLWS", "{00000001} 00000010 0002 'A'")]
        [InlineData("SCHLUESSELWORTE_S", "'A'")]
        [InlineData("SGAUSWAHL_SGBD_SSSSSAB", "'A' 'B' 'C' 'D' 'E' S0001 {X}")]
        [InlineData("SGAUSWAHL_VMSGBD_SSSSSSAB", "'A' 'B' 'C' 'D' 'E' 'F' S0001 {X}")]
        [InlineData("SGAUSWAHL_VM_SSSSAB", "'A' 'B' 'C' 'D' S0001 {X}")]
        [InlineData("SGET_S", "'A'")]
        [InlineData("SGID_CODIERINDEX_BB", "01 (02)")]
        [InlineData("SGID_HARDWARENUMMER_SS", "'A' ('B')")]
        [InlineData("SGID_SWNUMMER_SS", "'A' ('B')")]
        [InlineData("SGVT_S", "'A'")]
        [InlineData("SGZEILE_S", "'A'")]
        [InlineData("SGZEILE_WSSWS", "0001 'A' 'B' 0002 'C'")]
        [InlineData("SG_S", "'A'")]
        [InlineData("SONDERANWEISUNGEN_S", "'A'")]
        [InlineData("SPEICHERORG_SS", "'BYTE' 'FREI'")]
        [InlineData("SWTINDEX_S", "'01'")]
        [InlineData("SWT_EINTRAG_WS", "0001 'A'")]
        [InlineData("TEILENUMMER_SAAABW", "'A' 01 02 03 1 (0001)")]
        [InlineData("UMRECHNUNG_SAASAA", "'A' 01 02 'B' 03 04")]
        [InlineData("UNBELEGT1_LLWBB", "{00000001} 00000010 0002 {X} (01)")]
        [InlineData("UNBELEGT2_B", "(01)")]
        [InlineData("VERSIONS_ASW_W", "(0001)")]
        [InlineData("VMDIR_S", "'A'")]
        [InlineData("ZCSUT_S", "'A'")]
        [InlineData("ZEITALT_SSW", "'A' {'B'} (0001)")]
        [InlineData("ZEIT_SSW", "'A' {'B'} (0001)")]
        [InlineData("ZST_S", "'A'")]
        public void RecordTypeTextRoundTripsThroughItsBytes(string type, string values)
        {
            // the record of e.g. SGAUSWAHL_VM_SSSSAB is SGAUSWAHL_VM with the data format S,S,S,S,A,B
            var name = type.Substring(0, type.LastIndexOf('_'));
            // A fresh file gets one definition for the record type, with each letter after the
            // last underscore as a data format; for example FSW_PSW_WW gives "0010 - FSW_PSW - W,W
            // - X".
            var file = new DatenFile();
            foreach (var line in new[] { "SIGNATURE : 01020304050607 08", "---------------", $"0010 - {name} - {string.Join(",", type.Substring(name.Length + 1).ToCharArray())} - X", "---------------" })
                file.AddDefinition(line);
            // The data writes single quotes for readability; here they become the double quotes
            // the record text uses, so 'A' becomes "A".
            var text = $"{name} : {values.Replace('\'', '"')}";

            // Fields[0] is read from text and Fields[1] from Fields[0]'s bytes, so the asserts
            // compare the two paths.
            file.AddField(text);
            file.AddField(file.Fields[0].ToBytes());

            // The field class must be the one named by the record and its formats, for example
            // FSW_PSW_WW.
            Assert.Equal(type, file.Fields[1].GetType().Name);
            Assert.Equal(text, file.Fields[1].ToString());
            // The bytes of the field read back must equal those it was made from.
            Assert.Equal(file.Fields[0].ToBytes(), file.Fields[1].ToBytes());
        }

        #endregion
    }
}
