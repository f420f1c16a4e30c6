using System.IO;

namespace ElveBex.Tests.Helpers
{
    /// <summary>
    /// Writes a minimal DATEN folder (../shared/FORMATS.md) into a test folder: chassis CH with
    /// CH_CONF.BAP (keyword index 1, option list CH.CVT), SWTFSW01/SWTPSW01/SWTASW01.DAT and the
    /// module MOD.C01, whose coding data group holds LICHT_AUTO and HUPE_TON.
    /// </summary>
    public static class DataFolder
    {
        public const string Chassis = "CH";
        public const string Module = "MOD";
        public const int CodingIndex = 1;

        /// <summary>
        /// LICHT_AUTO (FSW 0001) at 0x10, mask 01: aktiv (PSW 0001) = 01, nicht_aktiv (0002) = 00.
        /// HUPE_TON (FSW 0002) at 0x11, length 2: wert_01 (PSW 0003) = 12 34.
        /// </summary>
        public const string ModuleRecords =
            "SPEICHERORG : \"BYTE\" \"FREI\"\n" +
            "CODIERDATENBLOCK : {} 00000010 0010 \"CODIERDATEN\"\n" +
            "PARZUWEISUNG_FSW : {} 00000010 0001 0001 {} (01) {} {}\n" +
            "PARZUWEISUNG_PSW1 : 0001 (01)\n" +
            "PARZUWEISUNG_PSW1 : 0002 (00)\n" +
            "PARZUWEISUNG_FSW : {} 00000011 0002 0002 {} (FF) {} {}\n" +
            "PARZUWEISUNG_PSW1 : 0003 (12,34)\n";

        /// <summary>
        /// LICHT_AUTO set to aktiv and HUPE_TON to wert_01, as FSW/PSW and as nettodata trace.
        /// </summary>
        public const string FswPswTrace = "LICHT_AUTO\n  aktiv\nHUPE_TON\n  wert_01\n";
        public const string NettodataTrace = "M 00000010,0001,01,01\nB 00000011,0002,12,34\n";

        /// <summary>
        /// The option list: OPTION_LICHT sets LICHT_AUTO to aktiv.
        /// </summary>
        public const string OptionRecords = "AUFTRAGSAUSDRUCK : S0001\nFSW_PSW : 0001 0001\n";

        /// <summary>
        /// Writes the folder, the module and the option list with the given records, and returns
        /// the DATEN path (ending in a separator).
        /// </summary>
        public static string Write(TestFolder folder, string moduleRecords = ModuleRecords, string optionRecords = OptionRecords)
        {
            var chassis = "DATEN/" + Chassis + "/";
            folder.WriteDaten(chassis + Chassis + "_CONF.BAP", Daten("0010 - SWTINDEX - S - INDEX\n0011 - CVT - S - NAME\n", "SWTINDEX : \"1\"\nCVT : \"CH.CVT\"\n"));
            folder.WriteDaten(chassis + "SWTFSW01.DAT", Keywords("0001 \"LICHT_AUTO\"", "0002 \"HUPE_TON\""));
            folder.WriteDaten(chassis + "SWTPSW01.DAT", Keywords("0001 \"aktiv\"", "0002 \"nicht_aktiv\"", "0003 \"wert_01\""));
            folder.WriteDaten(chassis + "SWTASW01.DAT", Keywords("0001 \"OPTION_LICHT\""));
            folder.WriteDaten(chassis + "CH.CVT", Daten("0010 - AUFTRAGSAUSDRUCK - A - AUSDRUCK\n0011 - FSW_PSW - W,W - FSW,PSW\n", optionRecords));
            folder.WriteDaten(chassis + Module + ".C" + CodingIndex.ToString("X2"), Daten(
                "0010 - SPEICHERORG - S,S - STRUKTUR,TYP\n" +
                "0011 - CODIERDATENBLOCK - L,L,W,S - BLOCK,ADRESSE,LAENGE,NAME\n" +
                "0012 - PARZUWEISUNG_FSW - L,L,W,W,B,B,B,B - BLOCK,ADRESSE,LAENGE,FSW,INDEX,MASKE,EINHEIT,INDIVID\n" +
                "0013 - PARZUWEISUNG_PSW1 - W,B - PSW,DATEN\n" +
                "0014 - PARZUWEISUNG_PSW2 - B - DATEN\n" +
                "0015 - UNBELEGT1 - L,L,W,B,B - BLOCK,ADRESSE,LAENGE,INDEX,MASKE\n" +
                "0016 - UNBELEGT2 - B - DATEN\n", moduleRecords));
            return Path.Combine(folder.Path, "DATEN") + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Disassembled DATEN text: the signature, the definition lines ("Id - NAME - FORMAT -
        /// DATANAMES") and the record lines.
        /// </summary>
        public static string Daten(string definitions, string records)
        {
            return "SIGNATURE : 01020304050607 08\n---------------\n" + definitions + "---------------\n" + records;
        }

        private static string Keywords(params string[] entries)
        {
            return Daten("0010 - SWT_EINTRAG - W,S - ID,NAME\n", "SWT_EINTRAG : " + string.Join("\nSWT_EINTRAG : ", entries) + "\n");
        }
    }
}
