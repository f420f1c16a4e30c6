/*
 * Turns a raw coding value of one or two bytes into display text for a named parameter. The static
 * ToString picks a formula by the exact keyword string, decodes the bytes with GetFloat or one of
 * its signed variants, sometimes after Reverse, then scales the number and passes it to
 * PrintNumber before appending a unit. ToString returns null when a required argument is missing
 * or the keyword matches no case. It returns "?" when the keyword is known but data is null or
 * empty, and "undefined" or "∞" for the sentinel bytes that some keywords define. Every member is
 * static and keeps no state between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ElveBex.Classes.Formulas
{
    /// <summary>
    /// Declares no fields, so a value of this struct carries nothing; all behaviour lives in the
    /// static members below, and callers use the type name only as a namespace for them.
    /// </summary>
    public struct Formulas
    {
        /// <summary>
        /// The result depends on keyword, module and data, and keyword is compared exactly and
        /// case-sensitively, bracketed suffix included, because no normalisation happens before the
        /// switch. Most formulas decode through GetFloat, which reads one byte as is, reads two
        /// bytes as a platform-order UInt16, and turns any other length into 0. A three-byte value
        /// therefore prints as "0" plus the unit rather than "?". Callers get text ready to
        /// display, or null when no formula applies.
        /// </summary>
        public static string ToString(string chassis, string module, int codingIndex, string keyword, byte[] mask, byte[] data, char? unit = null, byte[][] operations = null)
        {
            // An empty chassis, module or keyword, or a null or empty mask, returns null: the same
            // value as an unknown keyword, so the return value alone cannot tell the two apart.
            // This guard also means every module switch further down sees a non-empty module
            // string.
            if (string.IsNullOrEmpty(chassis) || string.IsNullOrEmpty(module) || string.IsNullOrEmpty(keyword) || mask == null || mask.Length == 0)
            {
                return null;
            }

            var kw = keyword;
            // Case labels with no statements between them form one switch section in C#, so each
            // comment-headed group shares a single formula. Adding a keyword to a group needs only
            // a new case line. The sections are not shared across units, which is why a scaling
            // factor such as 1/10 appears in several places with different unit suffixes.
            switch (kw)
            {
                // Scaling Factor 1/5
                case "LENK_UEBERSETZUNG":
                case "LENK_UEBERSETZUNG_NVC":

                    // A recognised keyword with nothing to decode returns "?", which sets it apart
                    // from the null returned for unknown keywords and failed guards.
                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The division runs in float, and PrintNumber then widens the result to
                    // double. Data {13} gives 13 / 5f = 2.6f, which as a double is about
                    // 2.5999999046, and the G4 format prints "2.6". Two bytes {0x50, 0x00} decode
                    // to 80 on a little-endian platform and print "16".
                    return PrintNumber(GetFloat(data) / 5f);

                // Scaling Factor 1/20
                case "C_AAT_SCHUB_EIN_KORR_05":
                case "C_AAT_SCHUB_EIN_KORR_C05":
                case "C_AAT_SCHUB_EIN_KORR_C0F":
                case "C_AAT_SCHUB_EIN_KORR_SKAL":
                case "C10C_AAT_SCHUB_EIN_KORR":
                case "E84_AAT_SCHUB_EIN_KORR":
                case "E84C_AAT_SCHUB_EIN_KORR":
                case "K_SCHW_EIN_B_EMPF_BLIND":
                case "K_SCHWELLE_EIN_B_BLIND":
                case "SCHWELLE_EIN_B_BLIND":
                case "SCHWELLE_EIN_B_EMPF_BLIND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {7} gives 7 / 20f = 0.35 and prints "0.35"; the largest one-byte value,
                    // 255, prints "12.75".
                    return PrintNumber(GetFloat(data) / 20f);

                // Scaling Factor 1/128
                case "TOR_DISTANZ_FAKTOR_AUS":
                case "TOR_DISTANZ_FAKTOR_AUS_2":
                case "TOR_DISTANZ_FAKTOR_EIN":
                case "TOR_DISTANZ_FAKTOR_EIN_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {64} gives 64 / 128f = 0.5 and prints "0.5"; this factor makes one
                    // count worth 1/128, so 255 prints "1.992".
                    return PrintNumber(GetFloat(data) / 128f);

                // Scaling Factor 1/255
                case "TANK_RED_REICHWEITE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {51} gives 51 / 255f = 0.2 and prints "0.2"; 255 prints exactly "1".
                    return PrintNumber(GetFloat(data) / 255f);

                // Scaling Factor 1/20 + x
                case "K_SCHWELLE_EIN_A_BLIND":
                case "SCHWELLE_EIN_A_BLIND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Adding the double literal 0.2 to the float quotient promotes the sum to
                    // double. Data {10} gives 0.5 + 0.2 = 0.7 and prints "0.7", and zero prints
                    // "0.2", so the output is never below the offset for one-byte data.
                    return PrintNumber(GetFloat(data) / 20f + 0.2);

                // Scaling Factor 1/20 + x
                case "K_SCHWELLE_RUECK_B_BLIND":
                case "SCHWELLE_RUECK_B_BLIND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The pattern is the same with offset 0.5: data {0} prints "0.5", and {255}
                    // prints 12.75 + 0.5 = "13.25".
                    return PrintNumber(GetFloat(data) / 20f + 0.5);

                // Scaling Factor 1/20 + x
                case "K_SCHWELLE_RUECK_A_BLIND":
                case "SCHWELLE_RUECK_A_BLIND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // With offset 0.6, data {20} gives 1 + 0.6 and prints "1.6".
                    return PrintNumber(GetFloat(data) / 20f + 0.6);

                // Scaling Factor 1/16
                case "DELTA_PSI_BETA_LIMITKORR2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The quotient is shifted by 1, so data {8} gives 0.5 + 1 and prints "1.5",
                    // and zero prints "1".
                    return PrintNumber(GetFloat(data) / 16f + 1);

                // Scaling Factor 1/1, Add °
                case "SCHW_TAU_LW_GR":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // There is no scaling here; the decoded integer is printed as is, so data {45}
                    // gives "45 °".
                    return PrintNumber(GetFloat(data)) + " °";

                // Scaling Factor 1/3, Add °
                case "ABBL_LZ_RKW":
                case "ABBL_LZ_STAND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {10} gives 3.333… and G4 prints "3.333 °"; values divisible by 3, such
                    // as {9}, print without a fraction as "3 °".
                    return PrintNumber(GetFloat(data) / 3f) + " °";

                // Scaling Factor 1/10, Add °
                case "CBD_VERTICAL_DEFAULT":
                case "MAX_DELTA_KEINE_VERR":
                case "MAX_DELTA_KEINE_VERR_SP":
                case "MAX_SW_SCHWENK_W_AUSSEN":
                case "MAX_SW_SCHWENK_W_INNEN":
                case "MIN_DELTA_MAX_VERR":
                case "MIN_DELTA_MAX_VERR_SP":
                case "SW_NULL_BEREICH":
                case "SW_NULL_BEREICH_SP":
                case "VERTIKAL_BILD_OFFSET":
                case "VERTIKAL_BILD_OFFSET_R":
                case "WINKEL_GERADEAUS_10":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {125} gives 12.5 and prints "12.5 °"; a two-byte value such as {0xE8,
                    // 0x03}, which is 1000, prints "100 °".
                    return PrintNumber(GetFloat(data) / 10f) + " °";

                // Scaling Factor 1/40, Add °
                case "RAUSCH":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {20} gives 20 / 40f = 0.5 and prints "0.5 °".
                    return PrintNumber(GetFloat(data) / 40f) + " °";

                // Scaling Factor 1/50, Add °
                case "ALC_OFFSET_LWR":
                case "ALC_OFFSET_LWR_34":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 0.5 and prints "0.5 °"; 255 prints "5.1 °".
                    return PrintNumber(GetFloat(data) / 50f) + " °";

                // Scaling Factor 1/100, Add °
                case "ALC_ABSENKUNG_10_KM/H":
                case "ALC_ANHEBUNG_175_KM/H":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {150} gives 1.5 and prints "1.5 °".
                    return PrintNumber(GetFloat(data) / 100f) + " °";

                // Scaling Factor 0.35, Add °
                case "LENKWINKEL_UEBERSCHREITEN":
                case "LENKWINKEL_UNTERSCHREITEN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Multiplying by the double literal 0.35 promotes the result to double
                    // directly. Data {100} gives 35 and prints "35 °".
                    return PrintNumber(GetFloat(data) * 0.35) + " °";

                // Scaling Factor 120/255, Add °
                case "MELDUNG_AENDERUNG_DIMMER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Both the multiply and the divide run in float, multiply first. Data {255}
                    // gives 30600 / 255 = 120 and prints "120 °"; {128} gives 60.235… and prints
                    // "60.24 °".
                    return PrintNumber(GetFloat(data) * 120f / 255f) + " °";

                // Scaling Factor 180/3217, Add °
                case "JUSTAGE_OFF_HOR":
                case "JUSTAGE_OFF_VER":
                case "K_JUSOFFSETH_XXXX":
                case "K_JUSOFFSETV_XXXX":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {100} gives 18000 / 3217 ≈ 5.5953, which G4 prints as "5.595 °".
                    return PrintNumber(GetFloat(data) * 180f / 3217f) + " °";

                // Scaling Factor 180/6434, Add °
                case "AB_SCHWELLE_DEJUSH_1":
                case "AB_SCHWELLE_DEJUSH_2":
                case "DEJU_HORZ_TOTE_ZONE_KOMP":
                case "DEJUS_TOTE_ZONE":
                case "K_ABSCHWELLEHDEJ_MAIN":
                case "K_ABSCHWELLEV_XXXX":
                case "SCHWELLE_DEJU_HOR_SCHNELL":
                case "SCHWELLE_DEJU_HORZ_RPU":
                case "SCHWELLE_DEJU_HORZ_SPU":
                case "SCHWELLE_DEJU_VER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The divisor is twice the one in the group above, so the same byte yields
                    // half the angle: data {100} gives 18000 / 6434 ≈ 2.7976 and prints "2.798 °".
                    return PrintNumber(GetFloat(data) * 180f / 6434f) + " °";

                // Scaling Factor 1, Add °C
                case "FAN_VAL1_DOWN":
                case "FAN_VAL1_UP":
                case "FAN_VAL2_DOWN":
                case "FAN_VAL2_UP":
                case "FAN_VAL3_DOWN":
                case "FAN_VAL3_UP":
                case "MOTOR_UEBERTEMP":
                case "TEMP_MOT_OFF":
                case "ZIELTEMP_STUFE_1_KI_BFH":
                case "ZIELTEMP_STUFE_1_KI_BFS":
                case "ZIELTEMP_STUFE_1_KI_FAH":
                case "ZIELTEMP_STUFE_1_KI_FAS":
                case "ZIELTEMP_STUFE_1_LE_BFH":
                case "ZIELTEMP_STUFE_1_LE_BFS":
                case "ZIELTEMP_STUFE_1_LE_FAH":
                case "ZIELTEMP_STUFE_1_LE_FAS":
                case "ZIELTEMP_STUFE_2_KI_BFH":
                case "ZIELTEMP_STUFE_2_KI_BFS":
                case "ZIELTEMP_STUFE_2_KI_FAH":
                case "ZIELTEMP_STUFE_2_KI_FAS":
                case "ZIELTEMP_STUFE_2_LE_BFH":
                case "ZIELTEMP_STUFE_2_LE_BFS":
                case "ZIELTEMP_STUFE_2_LE_FAH":
                case "ZIELTEMP_STUFE_2_LE_FAS":
                case "ZIELTEMP_STUFE_3_KI_BFH":
                case "ZIELTEMP_STUFE_3_KI_BFS":
                case "ZIELTEMP_STUFE_3_KI_FAH":
                case "ZIELTEMP_STUFE_3_KI_FAS":
                case "ZIELTEMP_STUFE_3_LE_BFH":
                case "ZIELTEMP_STUFE_3_LE_BFS":
                case "ZIELTEMP_STUFE_3_LE_FAH":
                case "ZIELTEMP_STUFE_3_LE_FAS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The decoded value is used unscaled: data {90} prints "90 °C".
                    return PrintNumber(GetFloat(data)) + " °C";

                // Scaling Factor 1/8, Add °C
                case "ABST_ENDT_VOR_PH_2_KI_BFH":
                case "ABST_ENDT_VOR_PH_2_KI_BFS":
                case "ABST_ENDT_VOR_PH_2_KI_FAH":
                case "ABST_ENDT_VOR_PH_2_KI_FAS":
                case "ABST_ENDT_VOR_PH_2_LE_BFH":
                case "ABST_ENDT_VOR_PH_2_LE_BFS":
                case "ABST_ENDT_VOR_PH_2_LE_FAH":
                case "ABST_ENDT_VOR_PH_2_LE_FAS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {180} gives 22.5 and prints "22.5 °C".
                    return PrintNumber(GetFloat(data) / 8f) + " °C";


                // Scaling Factor 1/1000, Add °/pixel
                case "CBD_CAM_RESOLUTION":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {50} gives 0.05 and prints "0.05 °/pixel".
                    return PrintNumber(GetFloat(data) / 1000f) + " °/pixel";

                // Scaling Factor 1.12^x, Add °/s
                case "MAX_SCHWENK_V_H_BEGR":
                case "MAX_SCHWENK_V_H_BEGR_SP":
                case "MAX_SW_SCHWENK_V_HORIZ":
                case "MIN_SW_SCHWENK_V_HORIZ":
                case "MIN_SW_SCHWENK_V_HORIZ_SP":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The byte is an exponent, not a linear value. Data {10} gives 1.12^10 ≈
                    // 3.1058 and prints "3.106 °/s", and zero always prints "1 °/s" because any
                    // base to the power 0 is 1.
                    return PrintNumber(Math.Pow(1.12, GetFloat(data))) + " °/s";

                // Scaling Factor 1.65^x / 2, Add °/s
                case "MAX_SW_SCHWENK_V_VERTI":
                case "MIN_SW_SCHWENK_V_VERTI":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {4} gives 1.65^4 = 7.412 and, halved, 3.706, printed "3.706 °/s". Zero
                    // prints "0.5 °/s".
                    return PrintNumber(Math.Pow(1.65, GetFloat(data)) / 2) + " °/s";

                // Scaling Factor 500, Add µs
                case "Y_RSSI_LENGTH":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {30} gives 15000. That is at or above 10000, so PrintNumber uses the
                    // integer "#" format and the result is "15000 µs".
                    return PrintNumber(GetFloat(data) * 500f) + " µs";

                // Scaling Factor 1/25, Add %
                case "ABSCHW_D_TAU_HI":
                case "ABSCHW_D_TAU_HI_SP":
                case "ABSCHW_D_TAU_LO":
                case "ABSCHW_D_TAU_LO_SP":
                case "ABSCHWAECH_D_TAU":
                case "ABSCHWAECH_D_TAU_SP":
                case "C08_IPM_MAX_P_RES":
                case "C0A_IPM_MAX_P_RES":
                case "C0B_IPM_MAX_P_RES":
                case "C0C_IPM_MAX_P_RES":
                case "C0F_IPM_MAX_P_RES":
                case "C10_IPM_MAX_P_RES":
                case "CBS_RES_SPERR":
                case "DRIFT_SCHWELLE":
                case "DUTY_CICLE_EXT_SUPPLY":
                case "E84_IPM_MAX_P_RES":
                case "IPM_MAX_P_RES":
                case "KENNL_REDUZ_MAX_SCHWEN_SP":
                case "KENNL_REDUZ_MAX_SCHWENK":
                case "MAX_PWM_PH_1_KI_BFH":
                case "MAX_PWM_PH_1_KI_BFS":
                case "MAX_PWM_PH_1_KI_FAH":
                case "MAX_PWM_PH_1_KI_FAS":
                case "MAX_PWM_PH_1_LE_BFH":
                case "MAX_PWM_PH_1_LE_BFS":
                case "MAX_PWM_PH_1_LE_FAH":
                case "MAX_PWM_PH_1_LE_FAS":
                case "PWM_ALBV_CLOSE_KEN_1":
                case "PWM_ALBV_CLOSE_KEN_3":
                case "PWM_ALBV_OPEN":
                case "PWM_COMF_CLOSE":
                case "PWM_COMF_OPEN":
                case "PWM_INIT":
                case "REGENINTENSITAET":
                case "SVT_ECO_TOL_STROMPL":
                case "TAU_ABSCHWAECHUNG":
                case "TAU_ABSCHWAECHUNG_SP":
                case "TEILLAST_RELATIV_WERT":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {100} gives 4 and prints "4 %"; 255 prints "10.2 %".
                    return PrintNumber(GetFloat(data) / 25f) + " %";

                // Scaling Factor 100/156, Add %
                case "SPERREN_ANZUG_PWM":
                case "SPERREN_HALTE_PWM":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {78} gives 7800 / 156 = 50 and prints "50 %".
                    return PrintNumber(GetFloat(data) * 100f / 156f) + " %";

                // Scaling Factor 100/250, Add %
                case "FA_PWM_MAX":
                case "FA_PWM_MIN":
                case "SUCHBEL_PWM_MAX":
                case "SUCHBEL_PWM_MAX_Z":
                case "SUCHBEL_PWM_MIN":
                case "SUCHBEL_PWM_MIN_Z":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {125} gives 50 and prints "50 %"; 250 maps to exactly "100 %".
                    return PrintNumber(GetFloat(data) * 100f / 250f) + " %";

                // Scaling Factor 100/255, Add %
                case "PAO_HELL":
                case "SIA_RESET_SCHWELLE_LITER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {51} gives 20 and prints "20 %"; 255 maps to "100 %".
                    return PrintNumber(GetFloat(data) * 100f / 255f) + " %";

                // Scaling Factor 4000/1024, Add %
                case "GEARMOMENTREGLER_MAX_HA_2":
                case "GEARMOMENTREGLER_MIN_HA_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The byte is read as a 4-bit signed value by GetFloat_Neg8. Data {15} becomes
                    // -1, and -1 × 4000 / 1024 = -3.90625 prints "-3.906 %". Two-byte data decodes
                    // to 0 and prints "0 %".
                    return PrintNumber(GetFloat_Neg8(data) * 4000f / 1024f) + " %";

                // Scaling Factor 10, Add A
                case "STROM_KS_MAX":
                case "STROM_KS_MIN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {12} gives 120 and prints "120 A".
                    return PrintNumber(GetFloat(data) * 10f) + " A";

                // Scaling Factor 1/10, Add bar
                case "BREMSE_DRUCK":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {55} gives 5.5 and prints "5.5 bar".
                    return PrintNumber(GetFloat(data) / 10f) + " bar";

                // Scaling Factor 1, Add cm
                case "C_METER_NACH_INNEN_HI":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " cm";

                // Scaling Factor 1, Add days
                case "SIA_RESET_SCHWELLE_TAG":
                case "WAKEUP_TAGE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " days";

                // Scaling Factor 30, Add days
                case "PER_WAKEUP-STEP4_DURATION":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {6} gives 180 and prints "180 days".
                    return PrintNumber(GetFloat(data) * 30f) + " days";

                // Scaling Factor 1, Add dB
                case "INPUT_SCALING_SUB2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " dB";

                // Scaling Factor 12, Add h
                case "PER_WAKEUP-EMERG_DURATION":
                case "PER_WAKEUP-STEP3_DURATION":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {4} gives 48 and prints "48 h".
                    return PrintNumber(GetFloat(data) * 12f) + " h";

                // Scaling Factor 1, Add h
                case "NACHLAUF_ZEIT_H":
                case "PER_WAKEUP-EMERG_PERIOD":
                case "PER_WAKEUP-STEP2_DURATION":
                case "PER_WAKEUP-STEP3_PERIOD":
                case "PER_WAKEUP-STEP4_PERIOD":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " h";

                // Scaling Factor 10/X, Add Hz
                case "CC_BLINKFREQUENZ_LANGSAM":
                case "CC_BLINKFREQUENZ_SCHNELL":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The decoded value is the divisor here. Data {4} gives 10 / 4 = 2.5 Hz. A
                    // zero byte gives 10f / 0f, which is float positive infinity, and PrintNumber
                    // turns it into "∞", so the result is "∞ Hz" rather than an exception.
                    return PrintNumber(10f / GetFloat(data)) + " Hz";

                // Scaling Factor 1, Add Hz
                case "MITTENFREQUENZ_BAND1":
                case "PWM_FREQUENZ":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " Hz";

                // Scaling Factor 1, Add impulses
                case "MAX_ALBV_POS":
                case "KHV_SOFTBLOCK_BFH":
                case "KHV_SOFTBLOCK_BFS":
                case "KHV_SOFTBLOCK_FAH":
                case "KHV_SOFTBLOCK_FAS":
                case "LBV_SOFTBLOCK_BFH":
                case "LBV_SOFTBLOCK_BFS":
                case "LBV_SOFTBLOCK_FAH":
                case "LBV_SOFTBLOCK_FAS":
                case "LKV_SOFTBLOCK_BFH":
                case "LKV_SOFTBLOCK_BFS":
                case "LKV_SOFTBLOCK_FAH":
                case "LKV_SOFTBLOCK_FAS":
                case "LNV_SOFTBLOCK_BFH":
                case "LNV_SOFTBLOCK_BFS":
                case "LNV_SOFTBLOCK_FAH":
                case "LNV_SOFTBLOCK_FAS":
                case "SHV_SOFTBLOCK_BFH":
                case "SHV_SOFTBLOCK_BFS":
                case "SHV_SOFTBLOCK_FAH":
                case "SHV_SOFTBLOCK_FAS":
                case "SLV_SOFTBLOCK_BFH":
                case "SLV_SOFTBLOCK_BFS":
                case "SLV_SOFTBLOCK_FAH":
                case "SLV_SOFTBLOCK_FAS":
                case "SNV_SOFTBLOCK_BFH":
                case "SNV_SOFTBLOCK_BFS":
                case "SNV_SOFTBLOCK_FAH":
                case "SNV_SOFTBLOCK_FAS":
                case "STV_SOFTBLOCK_BFH":
                case "STV_SOFTBLOCK_BFS":
                case "STV_SOFTBLOCK_FAH":
                case "STV_SOFTBLOCK_FAS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The value is a plain count; a two-byte value such as {0x2C, 0x01} reads as
                    // 300 and prints "300 impulses".
                    return PrintNumber(GetFloat(data)) + " impulses";

                // Scaling Factor 100, Add kg
                case "C02_E84_FZG_MASSE":
                case "C08_FZG_MASSE":
                case "C10_FZG_MASSE":
                case "E84_FZG_MASSE":
                case "FZG_MASSE":
                case "FZG_MASSE_04":
                case "FZG_MASSE_C03":
                case "FZG_MASSE_C05":
                case "M_ANHAENGER":
                case "M_FZG_LDM":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {15} gives 1500 and prints "1500 kg"; a byte of 100 or more produces at
                    // least 10000 and switches to the integer "#" format.
                    return PrintNumber(GetFloat(data) * 100f) + " kg";

                // Scaling Factor 16, Add kg
                case "APPL_GEWICHT":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {100} gives 1600 and prints "1600 kg".
                    return PrintNumber(GetFloat(data) * 16f) + " kg";

                // Scaling Factor 1, Add kHz
                case "IR_TF1_NOM":
                case "IR_TF2_NOM":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " kHz";

                // Scaling Factor 1, Add km
                case "OFFSET_GESAMTWEGSTRECKE":
                case "TANK_RW_WARNUNG":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " km";

                // Scaling Factor 100, Add km
                case "CBS_GELB_KM_MIN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 2500 and prints "2500 km".
                    return PrintNumber(GetFloat(data) * 100f) + " km";

                // Scaling Factor 1000, Add km
                case "CBS_INTW_10H":
                case "CBS_INTW_11H":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {15} gives 15000, printed by the "#" format as "15000 km".
                    return PrintNumber(GetFloat(data) * 1000f) + " km";

                // Scaling Factor 256, Add km or km / weeks
                case "OELWARTUNGSINTERVAL_MSD85":
                case "OELWARTUNGSINTERVAL_MSXUS":
                case "OELWARTUNGSINTERVALL":
                case "OELWARTUNGSINTERVALL_608":
                case "OELWARTUNGSINTERVALL_701":
                case "OELWARTUNGSINTERVALL_DDE":
                case "OELWARTUNGSINTERVALL_MEX":
                case "OELWARTUNGSINTERVALL_NEU":
                case "OELWARTUNGSINTERVALLMSS1":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Two bytes are not combined into one number here; each is used separately.
                    // Data {0x3C, 0x34} gives 60 × 256 = 15360 km for the first byte and 52 weeks
                    // for the second, so the result is "15360 km / 52 weeks".
                    if (data.Length == 2)
                    {
                        return PrintNumber(data[0] * 256) + " km / " + PrintNumber(data[1]) + " weeks";
                    }

                    // For a single byte, data {0x3C} gives 60 × 256 = 15360 and prints "15360 km".
                    // A length of 3 or more decodes to 0 and prints "0 km".
                    return PrintNumber(GetFloat(data) * 256f) + " km";

                // Scaling Factor 5, Add km/h
                case "SENDMHKCCMLIMIT":
                case "V_WUNSCH_ACC_MAX_KMH":
                case "V_WUNSCH_DCC_MAX_KMH":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {30} gives 150 and prints "150 km/h".
                    return PrintNumber(GetFloat(data) * 5f) + " km/h";

                // Scaling Factor 2, Add km/h
                case "TLC_GESCHW_MAX":
                case "WISCHER_RUECK_GESCHW":
                case "WISCHER_RUECKSCHALT_S2_1":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {40} gives 80 and prints "80 km/h".
                    return PrintNumber(GetFloat(data) * 2f) + " km/h";

                // Scaling Factor 1, Add km/h
                case "ASP_GESCHW_AUTO_AUSKLAPP":
                case "ASP_MAX_GESCHW_EINKLAPPEN":
                case "GESCHW_ASP_AUTO_AUSKLAPP":
                case "GESCHW_DOWN":
                case "GESCHW_SPERRE_TOEHK":
                case "GESCHW_UP":
                case "GESCHWINDIGKEIT_ABBLENDEN":
                case "GESCHWINDIGKEIT_AUFBLEND":
                case "MAX_GESCHW_EINKLAPPEN_2":
                case "SEAT_BELT_GESCHW":
                case "SEAT_BELT_SPEED":
                case "SPEED_AUTO_UNFOLD":
                case "SPEED_MAX_FOLD":
                case "T_SCHOTT_AUF":
                case "T_SCHOTT_AUF_HS":
                case "T_SCHOTT_ZU":
                case "T_SCHOTT_ZU_HS":
                case "TSCHOTT_AUF":
                case "TSHOTT_AUF_HS":
                case "V_ABSCHALT_KMH":
                case "V_HI_ABSCHW_D_TAU":
                case "V_HI_ABSCHW_D_TAU_SP":
                case "V_HI_AENDER_LENK_UEBER_SP":
                case "V_HI_AENDER_LENK_UEBERS":
                case "V_HI_RED_SCHWENK_W":
                case "V_HI_RED_SCHWENK_W_SP":
                case "V_HI_REDUZIER_V_SCHWEN_SP":
                case "V_HI_REDUZIER_V_SCHWENK":
                case "V_HI_SW_MITLENKEN":
                case "V_HI_SW_MITLENKEN_SP":
                case "V_HI_SW_NACH_INNEN":
                case "V_HI_SW_NACH_INNEN_SP":
                case "V_HI_TAU_GIERRATE":
                case "V_LO_ABSCHW_D_TAU":
                case "V_LO_ABSCHW_D_TAU_SP":
                case "V_LO_AENDER_LENK_UEBER_SP":
                case "V_LO_AENDER_LENK_UEBERS":
                case "V_LO_RED_SCHWENK_W":
                case "V_LO_RED_SCHWENK_W_SP":
                case "V_LO_REDUZIER_V_SCHWEN_SP":
                case "V_LO_REDUZIER_V_SCHWENK":
                case "V_LO_SW_MITLENKEN":
                case "V_LO_SW_MITLENKEN_SP":
                case "V_LO_SW_NACH_INNEN":
                case "V_LO_SW_NACH_INNEN_SP":
                case "V_LO_TAU_GIERRATE":
                case "V_M_HI_REDUZIER_V_SCHW_SP":
                case "V_M_HI_REDUZIER_V_SCHWENK":
                case "V_M_LO_REDUZIER_V_SCHW_SP":
                case "V_M_LO_REDUZIER_V_SCHWENK":
                case "V_REFERENZLAUF_EN":
                case "V_VAR_SPERRE_BEIKLAPP_GM":
                case "V_VAR_SPERRE_BEIKLAPPEN":
                case "V_WUNSCH_DELTA_FEIN_KMH":
                case "V_WUNSCH_DELTA_GROB_KMH":
                case "V_WUNSCH_KMH_MIN":
                case "V_WUNSCH_KMH_ST_GROB":
                case "V_WUNSCH_MIN_KMH":
                case "VSCHOTT_AUF":
                case "VSCHOTT_AUF_HS":
                case "VSCHOTT_ZU":
                case "VSCHOTT_ZU_HS":
                case "VSCHOTTCLOSE":
                case "GAL_KMH_STUFUNG":
                case "SPEEDLOCK_X_KMH_MAX":
                case "SPEEDLOCK_X_KMH_MAX_C0E":
                case "SPEEDLOCK_X_KMH_MIN":
                case "SPEEDLOCK_X_KMH_MIN_C0E":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // A large group of speed parameters shares the raw one-to-one value; data {50}
                    // prints "50 km/h".
                    return PrintNumber(GetFloat(data)) + " km/h";

                // Scaling Factor 1, Add km/h + 49, Exception
                case "WARNUNG_GESCHW_LIMIT":
                case "WARNUNG_GESCHW_LIMIT_2":
                case "WARNUNG_GESCHW_LIMIT_RED":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The offset depends on the module. EKM adds 49 and treats zero as undefined,
                    // CCM, KMB_E32 and LCM add 50, and any other module prints the raw value. The
                    // earlier guard already made module non-empty.
                    if (module != null)
                    {
                        switch (module)
                        {
                            case "EKM":

                                // Only the first byte is tested, so a two-byte value whose first
                                // byte is zero is reported as "undefined" even if the second byte
                                // is set. Data {31} gives 31 + 49 and prints "80 km/h".
                                if (data[0] > 0)
                                {
                                    return PrintNumber(GetFloat(data) + 49) + " km/h";
                                }

                                return "undefined";

                            case "CCM":
                            case "KMB_E32":
                            case "LCM":

                                // Data {30} gives 30 + 50 and prints "80 km/h" for these three
                                // modules.
                                return PrintNumber(GetFloat(data) + 50) + " km/h";
                        }
                    }

                    // This is reached for every module not listed above: data {80} prints "80
                    // km/h".
                    return PrintNumber(GetFloat(data)) + " km/h";

                // Scaling Factor 1, Add km/h
                case "VERRIEGELUNGSSCHWELLE":

                    // Unlike the other sections, the data check sits inside the module match. A
                    // module outside the CAS list gets null even when data is present, and only
                    // the CAS modules can see "?".
                    if (module != null)
                    {
                        switch (module)
                        {
                            case "CAS":
                            case "CAS2":
                            case "CAS3":
                            case "CAS_RR":

                                if (data == null || data.Length == 0)
                                {
                                    return "?";
                                }

                                return PrintNumber(GetFloat(data)) + " km/h";
                        }
                    }

                    // Any module outside the CAS list ends here with null, the same result as an
                    // unknown keyword.
                    return null;

                // Scaling Factor 5, Add km/h or mph
                case "ACC_V_SET_MAX":
                case "ACC_V_SET_MIN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Multiplying by the int 5 keeps the arithmetic in float. Data {30} gives 150
                    // and prints "150 km/h or mph".
                    return PrintNumber(GetFloat(data) * 5) + " km/h or mph";

                // Scaling Factor 1, Add km/h or mph
                case "C08_SETZ_V_MAX":
                case "C0A_SETZ_V_MAX":
                case "C0B_SETZ_V_MAX":
                case "C0C_SETZ_V_MAX":
                case "C0F_SETZ_V_MAX":
                case "C10_SETZ_V_MAX_CC":
                case "C10_SETZ_V_MIN":
                case "C10_V_ABSCHALT":
                case "E84_SETZ_V_MAX_CC":
                case "E84_SETZ_V_MIN":
                case "E84_V_ABSCHALT":
                case "SETZ_V_MAX_CC":
                case "SETZ_V_MIN":
                case "THRV_AVAI_TLC_HIGH":
                case "THRV_AVAI_TLC_LOW":
                case "V_ABSCHALT":
                case "VSETZ_MAX":
                case "VSETZ_MAX_2":
                case "VSETZ_MIN":
                case "VSETZ_MIN_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " km/h or mph";

                // Scaling Factor 40, Add km/week
                case "CBS_AVKM_START":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 1000 and prints "1000 km/week".
                    return PrintNumber(GetFloat(data) * 40) + " km/week";

                // Scaling Factor 10000, Add kW
                case "IPM_P_MAX":
                case "IPM_P_MAX_CA":
                case "IPM_P_MAX_CC":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {3} gives 30000, printed by the "#" format as "30000 kW"; even {1}
                    // gives exactly 10000, which already uses "#".
                    return PrintNumber(GetFloat(data) * 10000f) + " kW";

                // Scaling Factor 1000, Add kW
                case "C02E84_MOTOR_LEISTUNG_MAX":
                case "C08_MOTOR_LEISTUNG_MAX":
                case "IPM_P_MIN":
                case "IPM_P_MIN_C":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {5} gives 5000 and prints "5000 kW".
                    return PrintNumber(GetFloat(data) * 1000f) + " kW";

                // Scaling Factor 1/5, Add kW
                case "P_AUSROLL_ANTRIEB":
                case "P_AUSROLL_ANTRIEB_04":
                case "P_AUSROLL_ANTRIEB_C03":
                case "P_AUSROLL_ANTRIEB_C05":
                case "P_AUSROLL_ANTRIEB_C0E":
                case "P_AUSROLL_ANTRIEB_C0F":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) / 5f) + " kW";

                // Exception, Add kW
                case "MOTOR_LEISTUNG_MAX_04":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The offset is added before scaling. Data {20} gives (20 + 80) × 1000 =
                    // 100000, so "100000 kW", and zero still yields "80000 kW".
                    return PrintNumber((GetFloat(data) + 80) * 1000f) + " kW";

                // Scaling Factor 1/10, Add l
                case "OEL_MAX_WERT":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) / 10f) + " l";

                // Scaling Factor 50, Add m
                case "K_STRECKE_B_BLIND":
                case "K_STRECKE_B_EMPF_BLIND":
                case "STRECKE_B_BLIND":
                case "STRECKE_B_BLIND_2":
                case "STRECKE_B_BLIND_3":
                case "STRECKE_B_EMPF_BLIND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {4} gives 200 and prints "200 m".
                    return PrintNumber(GetFloat(data) * 50f) + " m";

                // Scaling Factor 10, Add m
                case "SEAT_BELT_DIST_1":
                case "SEAT_BELT_DISTANCE":
                case "SEAT_BELT_DISTANCE_ACSM":

                    {
                        if (data == null || data.Length == 0)
                        {
                            return "?";
                        }

                        return PrintNumber(GetFloat(data) * 10f) + " m";
                    }

                // Scaling Factor 1, Add m
                case "DIST_RELEVANT_FALL_A":
                case "NORM_LEUCHTWEITE":
                case "REICHWEITE_MAX":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " m";

                // Scaling Factor 1/16, Add m
                case "TOR_DISTANZ_MIN":
                case "TOR_DISTANZ_MIN_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {24} gives 1.5 and prints "1.5 m".
                    return PrintNumber(GetFloat(data) / 16f) + " m";

                // Scaling Factor 1/32, Add m
                case "SPURBREITE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {48} gives 1.5 and prints "1.5 m".
                    return PrintNumber(GetFloat(data) / 32f) + " m";

                // Scaling Factor 1/50, Add m
                case "FZG_RADSTAND":
                case "FZG_RADSTAND_LM":
                case "FZG_RADSTAND_NVC":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {150} gives 3 and prints "3 m".
                    return PrintNumber(GetFloat(data) / 50f) + " m";

                // Scaling Factor 1/64, Add m
                case "RADSTAND_ACC":
                case "WHEEL_BASE_LDM":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {96} gives 1.5 and prints "1.5 m".
                    return PrintNumber(GetFloat(data) / 64f) + " m";

                // Scaling Factor 1/100, Add m
                case "DYN_ROLLRADIUS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {33} gives 0.33 and prints "0.33 m".
                    return PrintNumber(GetFloat(data) / 100f) + " m";

                // Scaling Factor 1/128, Add m
                case "EINBAUORT_HORIZONTAL":
                case "EINBAUORT_HORIZONTAL_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The byte is read as a signed 8-bit value by GetFloat_Neg128. Data {0x80}
                    // becomes -128 and prints "-1 m", and {0x40} prints "0.5 m".
                    return PrintNumber(GetFloat_Neg128(data) / 128f) + " m";

                // Scaling Factor 1/32 / 1/1000, Add m
                case "RADSTAND":
                case "SPUR_HA":
                case "SPUR_VA":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Two bytes are reversed before decoding, so the first byte is treated as the
                    // high byte. On a little-endian platform {0x0B, 0xB8} becomes {0xB8, 0x0B},
                    // reads as 0x0BB8 = 3000, and prints "3 m".
                    if (data.Length == 2)
                    {
                        return PrintNumber(GetFloat(Reverse(data)) / 1000f) + " m";
                    }

                    // For one byte, Reverse leaves the value unchanged: data {96} gives 96 / 32 =
                    // 3 and prints "3 m".
                    return PrintNumber(GetFloat(Reverse(data)) / 32f) + " m";

                // Scaling Factor 20, Add mA
                case "STROM_RUHE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {15} gives 300 and prints "300 mA".
                    return PrintNumber(GetFloat(data) * 20f) + " mA";

                // Scaling Factor 4, Add mA
                case "ECO_ERSATZSTROMWERT":
                case "SVT_ECO_WIDERM":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 100 and prints "100 mA".
                    return PrintNumber(GetFloat(data) * 4f) + " mA";

                // Scaling Factor 10, Add mAh
                case "BACK_UP_BATTERY_CAPACITY":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {60} gives 600 and prints "600 mAh".
                    return PrintNumber(GetFloat(data) * 10f) + " mAh";

                // Scaling Factor 1, Add min
                case "AKTIVZEIT_KAPSENSOR_BT":
                case "AKTIVZEIT_KAPSENSOR_BTH":
                case "AKTIVZEIT_KAPSENSOR_FT":
                case "AKTIVZEIT_KAPSENSOR_FTH":
                case "DELAY_PWR_DOWN_INIT_DUR":
                case "DELAY_PWR_DOWN_INIT_JAPAN":
                case "ENERGIE_ZEIT_ENTPRELL":
                case "ENERGIE_ZEIT_LIMIT":
                case "FBD_PANIKDAUER":
                case "HIGH_POWER_MAX_TIME":
                case "HIGH_POWER_MAX_TIME_E":
                case "KL30G_TIMEOUT":
                case "KLR_AUS_TIMEOUT":
                case "KONFIG_NACHL_REGEN":
                case "MAX_GPRS_TIMER":
                case "MINUTEN_VA_IL":
                case "NACHLAUF_ZEIT_MIN":
                case "NAD_ALWAYS_ON_MAX_TIME":
                case "NEUE_FAHRT_KL_15_NACHL":
                case "PER_WAKEUP-AMPS_SNOOPING":
                case "PER_WAKEUP-SMS_SNOOPING":
                case "PER_WAKEUP-STEP1_PERIOD":
                case "PER_WAKEUP-STEP2_PERIOD":
                case "T_SPERR":
                case "TC_TIME_KL15_AUTO_OFF":
                case "ZEIT_ST3_NACH_ST2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // These time parameters print raw minutes: data {15} prints "15 min".
                    return PrintNumber(GetFloat(data)) + " min";

                // Scaling Factor 1, Add min, Exception
                case "NACHLAUFZEIT_HZ_KL_AS_FAS":
                case "NACHLAUFZEIT_HZ_KL_AS":
                case "NACHLAUFZEIT_HZ_KL_AS_BFS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // A first byte of 255 prints "∞ min". Any smaller first byte prints the
                    // decoded value, so data {30} gives "30 min".
                    return (data[0] < 255 ? PrintNumber(GetFloat(data)) : "∞") + " min";

                // Scaling Factor 30, Add min
                case "PER_WAKEUP-STEP1_DURATION":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {4} gives 120 and prints "120 min".
                    return PrintNumber(GetFloat(data) * 30f) + " min";

                // Scaling Factor 5, Add min
                case "WAKEUP_ZEIT":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {6} gives 30 and prints "30 min".
                    return PrintNumber(GetFloat(data) * 5f) + " min";

                // Scaling Factor 3, Add mm
                case "C07_GMK_ECBA_HA":
                case "C07_GMK_ECBA_VA":
                case "C08_GMK_ECBA_HA":
                case "C08_GMK_ECBA_VA":
                case "C0A_GMK_ECBA_HA":
                case "C0A_GMK_ECBA_VA":
                case "C0B_GMK_ECBA_HA":
                case "C0B_GMK_ECBA_VA":
                case "C0C_GMK_ECBA_HA":
                case "C0C_GMK_ECBA_VA":
                case "C0F_GMK_ECBA_HA":
                case "C0F_GMK_ECBA_VA":
                case "GMK_ECBA_HA":
                case "GMK_ECBA_VA":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {20} gives 60 and prints "60 mm".
                    return PrintNumber(GetFloat(data) * 3) + " mm";

                // Scaling Factor 2, Add mm
                case "C10_R_RAD_DYN_DSC":
                case "E84_R_RAD_DYN_DSC":
                case "E89_R_RAD_DYN_DSC":
                case "R_RAD_DYN":
                case "R_RAD_DYN_C05":
                case "R_RAD_DYN_DSC":
                case "R_RAD_DYN_DSC_C0F":

                    {
                        if (data == null || data.Length == 0)
                        {
                            return "?";
                        }

                        // Data {150} gives 300 and prints "300 mm".
                        return PrintNumber(GetFloat(data) * 2) + " mm";
                    }

                // Scaling Factor 1.8, Add mm
                case "DELTA_SOS_SHD":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The double literal 1.8 makes the product a double. Data {10} gives 18 and
                    // prints "18 mm".
                    return PrintNumber(GetFloat(data) * 1.8) + " mm";

                // Scaling Factor 1, Add mm
                case "LWR_HEBEL":
                case "LWR_HEBEL_33":
                case "LWR_HEBEL_34":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " mm";

                // Scaling Factor 1, Add months
                case "CBS_GELB_HUAU":
                case "CBS_INTD_03H":
                case "CBS_INTD_14H":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {24} prints "24 months".
                    return PrintNumber(GetFloat(data)) + " months";

                // Scaling Factor 5, Add mph
                case "V_WUNSCH_ACC_MAX_MPH":
                case "V_WUNSCH_DCC_MAX_MPH":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {30} gives 150 and prints "150 mph".
                    return PrintNumber(GetFloat(data) * 5) + " mph";

                // Scaling Factor 1, Add mph
                case "V_ABSCHALT_MPH":
                case "V_WUNSCH_DELTA_FEIN_MPH":
                case "V_WUNSCH_DELTA_GROB_MPH":
                case "V_WUNSCH_MIN_MPH":
                case "V_WUNSCH_MPH_MIN":
                case "V_WUNSCH_MPH_ST_GROB":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " mph";

                // Scaling Factor 150, Add ms
                case "SL_SCHALT_UMSCHALT_OPT":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {4} gives 600 and prints "600 ms".
                    return PrintNumber(GetFloat(data) * 150f) + " ms";

                // Scaling Factor 110, Add ms
                case "TIMEOUT_ID_UEBERW_SIM":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {10} gives 1100 and prints "1100 ms".
                    return PrintNumber(GetFloat(data) * 110f) + " ms";

                // Scaling Factor 100, Add ms
                case "ACC_TIMER_PAUSE":
                case "ANZ_HOLD_KI":
                case "HAFT_RUECKSTELL_PERIODE":
                case "MINDZEIT_VR_SEN_FT_AKTIV":
                case "PREDRIVE_PERIODENDAUER":
                case "WARTEZEIT_CA_FREIGABE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 2500 and prints "2500 ms".
                    return PrintNumber(GetFloat(data) * 100f) + " ms";

                // Scaling Factor 100, Add ms, Exception
                case "VERZ_FRWISCHER_N_WASCHANF":
                case "VERZ_HKWISCHER_N_WASCHANF":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // data[0] is a byte, so this test is true only for 255; that value reads as
                    // "undefined" instead of 25500 ms. Only the first byte is checked when two are
                    // supplied.
                    if (data[0] >= 255)
                    {
                        return "undefined";
                    }

                    return PrintNumber(GetFloat(data) * 100f) + " ms";

                // Scaling Factor 80, Add ms
                case "BFD_1_ENTPRELL_ABS":
                case "BFD_2_ENTPRELL_ABS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {5} gives 400 and prints "400 ms".
                    return PrintNumber(GetFloat(data) * 80f) + " ms";

                // Scaling Factor 50, Add ms
                case "ACC_TIMER_BALKEN":
                case "KOMFORT_AUS_IN_50MS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 50f) + " ms";

                // Scaling Factor 40, Add ms
                case "AUDIBLE_WARNING_MAX":
                case "AUDIBLE_WARNING_MIN":
                case "BFD_1_ENTPRELL_AX":
                case "BFD_2_ENTPRELL_AX":
                case "BREAK_INTERMITTEND_MODE":
                case "MAX_WARNING_LENGTH":
                case "MIN_WARNING_LENGTH":
                case "PULS_INTERMITTEND_MODE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 1000 and prints "1000 ms".
                    return PrintNumber(GetFloat(data) * 40f) + " ms";

                // Scaling Factor 32, Add ms
                case "TIMEOUT_ID_UEBERW_SBSL":
                case "TIMEOUT_ID_UEBERW_SBSR":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 32f) + " ms";

                // Scaling Factor 30, Add ms
                case "ABFRAGEZEIT_AHM":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 30f) + " ms";

                // Scaling Factor 20, Add ms
                case "ALC_REF_LAUF_AL_AUS":
                case "T_CC_MIN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 20f) + " ms";

                // Scaling Factor 10, Add ms
                case "BFD_1_STUFE_DELAY":
                case "BFD_2_STUFE_DELAY":
                case "CC_15_AUS":
                case "CC_15_EIN":
                case "CC_ML":
                case "CC_R_AUS":
                case "CC_R_EIN":
                case "D_TAU_MITTEL_GIERR":
                case "D_TAU_MITTEL_LENKW":
                case "ENTLADEZEIT_ER":
                case "FH_EMERGENCY_TA":
                case "FH_EMERGENZY_TA":
                case "HAFT_RUECKSTELL_VERZGRNG":
                case "HAFT_RUECKSTELLPULSLAENGE":
                case "HECKWISCHER_ENTPRELLZEIT":
                case "LENKSTOCK_UMSCHALT_VERZ":
                case "LOAD_DUMP_PRELL":
                case "LS_UMSCHALT_FEHLER_ZEIT":
                case "NACHL_RKW":
                case "SAT_TEST_ZYKL":
                case "SHD_BLOCK_TIME":
                case "SHD_NORMINGBLOCKTIME":
                case "SOS_BLOCK_TIME":
                case "SOS_NORMINGBLOCKTIME":
                case "SPERREN_ANZUGSZEIT":
                case "T_F_GIERRATE_DEF":
                case "T_FILTER_DYN_LZ":
                case "T_FILTER_GIERRATE":
                case "T_FILTER_LENKWINKEL":
                case "T_FILTER_TAU_LW":
                case "T_FILTER_UEBERST":
                case "T_FILTER_UEBERST_SP":
                case "T_FILTER_V_VEH":
                case "T_FILTER_V_VEH_SP":
                case "TIMEOUT_ID_UEBERW_SFZ":
                case "TIMEOUT_ID_UEBERW_STVL":
                case "TIMEOUT_ID_UEBERW_STVR":
                case "TIMEOUT_ID_UEBERW_SZL":
                case "ZEIT_KALT_PULSE":
                case "ZEIT_KALT_PULSE_QUICK":
                case "ZYKLUS_KALT_RUNDEN_QUICK":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {50} gives 500 and prints "500 ms".
                    return PrintNumber(GetFloat(data) * 10f) + " ms";

                // Scaling Factor 10, Add ms, Exception
                case "ZEIT_WASCH_M/O_FRWISCHER":
                case "ZEIT_WASCH_M/O_HKWISCHER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // As with the other wiper keywords, a first byte of 255 reads as "undefined";
                    // data {25} gives 250 and prints "250 ms".
                    if (data[0] >= 255)
                    {
                        return "undefined";
                    }

                    return PrintNumber(GetFloat(data) * 10f) + " ms";

                // Scaling Factor 5, Add ms
                case "DELAY_KL50L":
                case "DELAY_KLR_AUS":
                case "ZEIT_BREMSE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 5) + " ms";

                // Scaling Factor 5, Add ms - Exception
                case "ENTPRELLZEIT_FRWISCHER":
                case "ENTPRELLZEIT_HKWISCHER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    if (data[0] >= 255)
                    {
                        return "undefined";
                    }

                    // Data {255} yields "undefined", and data {20} gives 100 and prints "100 ms".
                    return PrintNumber(GetFloat(data) * 5) + " ms";

                // Scaling Factor 1, Add ms
                case "BULK_DELAY_C15":
                case "SLV2FEH_UMSCHALTZEIT":
                case "SVT_ECO_ENT_ZEIT":
                case "WARTEZEIT_ZW_MESSUNG":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " ms";

                // Scaling Factor 1/4, Add ms
                case "ECO_REGELZEIT":
                case "SVT_REGELZEIT":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {10} gives 2.5 and prints "2.5 ms".
                    return PrintNumber(GetFloat(data) / 4) + " ms";

                // Scaling Factor 1/10, Add ms
                case "FH_EMERGENCY_TZF":
                case "FH_EMERGENZY_TZF":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) / 10) + " ms";

                // Scaling Factor 1/32, Add ms
                case "T_MAX_DISTANZ":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {16} gives 0.5 and prints "0.5 ms".
                    return PrintNumber(GetFloat(data) / 32f) + " ms";

                // Scaling Factor 8 (x + 1), Add ms
                case "ENTPRELLZEIT_HALLSENSOREN":
                case "ENTPRELLZEIT_P":
                case "ENTPRELLZEIT_SPORT":
                case "ENTPRELLZEIT_UNLOCK":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // One is added before scaling, so zero still maps to a non-zero time: data {0}
                    // gives 8 ms, and {255} gives 256 × 8 = 2048 ms.
                    return PrintNumber((GetFloat(data) + 1) * 8f) + " ms";

                // Scaling Factor 40 x + 100, Add ms
                case "BFD_1_BLINK_FREQ_AUS":
                case "BFD_1_BLINK_FREQ_EIN":
                case "BFD_2_BLINK_FREQ_AUS":
                case "BFD_2_BLINK_FREQ_EIN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // A linear formula with an offset: data {5} gives 5 × 40 + 100 = 300 ms, and
                    // zero gives "100 ms".
                    return PrintNumber(GetFloat(data) * 40f + 100f) + " ms";

                // Scaling Factor 300 x + 600, Add ms
                case "XENON_WIEDER_Z_AUS_PHASE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {2} gives 2 × 300 + 600 = 1200 ms; zero gives "600 ms".
                    return PrintNumber(GetFloat(data) * 300f + 600f) + " ms";

                // Scaling Factor 19.6, Add mV
                case "ALC_DEF_LWR_SENSOR_HI":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {50} gives 980 and prints "980 mV".
                    return PrintNumber(GetFloat(data) * 19.6) + " mV";

                // Scaling Factor 1, Add m/s
                case "ONLINE_DISABLE_VMAX":
                case "ONLINE_DISABLE_VMAX_6":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " m/s";

                // Scaling Factor 1/2, Add m/s
                case "BESCHLEUNIGUNG_V_CHAR":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {7} gives 3.5 and prints "3.5 m/s".
                    return PrintNumber(GetFloat(data) / 2) + " m/s";

                // Scaling Factor 1/64, Add m/s²
                case "BESCHLEUNIGUNG_MAX_HIGH":
                case "BESCHLEUNIGUNG_MAX_LOW":
                case "VERZOEGERUNG_MAX":
                case "VERZOEGERUNG_MAX_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {96} gives 1.5 and prints "1.5 m/s²".
                    return PrintNumber(GetFloat(data) / 64f) + " m/s²";

                // Scaling Factor 1/50, Add m/s²
                case "CDS_AX_NEG_FEIN":
                case "CDS_AX_NEG_GROB":
                case "DS_AX_POS_FEIN":
                case "DS_AX_POS_GROB":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 0.5 and prints "0.5 m/s²".
                    return PrintNumber(GetFloat(data) / 50f) + " m/s²";

                // Scaling Factor 1/10, Add m/s²
                case "A_MAX":
                case "A_MAX_DSC":
                case "A_MIN":
                case "A_MIN_DSC":
                case "C08_VERZOEG_NEG_FEIN":
                case "C08_VERZOEG_NEG_GROB":
                case "C08_VERZOEG_POS_FEIN":
                case "C08_VERZOEG_POS_GROB":
                case "C0A_VERZOEG_NEG_FEIN":
                case "C0A_VERZOEG_NEG_GROB":
                case "C0A_VERZOEG_POS_FEIN":
                case "C0A_VERZOEG_POS_GROB":
                case "C0B_VERZOEG_NEG_FEIN":
                case "C0B_VERZOEG_NEG_GROB":
                case "C0B_VERZOEG_POS_FEIN":
                case "C0B_VERZOEG_POS_GROB":
                case "C0C_VERZOEG_NEG_FEIN":
                case "C0C_VERZOEG_NEG_GROB":
                case "C0C_VERZOEG_POS_FEIN":
                case "C0C_VERZOEG_POS_GROB":
                case "C0F_VERZOEG_NEG_FEIN":
                case "C0F_VERZOEG_NEG_GROB":
                case "C0F_VERZOEG_POS_FEIN":
                case "C0F_VERZOEG_POS_GROB":
                case "C10_A_MAX":
                case "C10_A_MIN":
                case "C10_VERZOEG_NEG_FEIN":
                case "C10_VERZOEG_NEG_GROB":
                case "C10_VERZOEG_POS_FEIN":
                case "C10_VERZOEG_POS_GROB":
                case "E84_A_MAX":
                case "E84_A_MAX_DSC":
                case "E84_A_MIN":
                case "E84_A_MIN_DSC":
                case "E84_VERZOEG_NEG_FEIN":
                case "E84_VERZOEG_NEG_GROB":
                case "E84_VERZOEG_POS_FEIN":
                case "E84_VERZOEG_POS_GROB":
                case "VERZOEG_NEG_FEIN":
                case "VERZOEG_NEG_GROB":
                case "VERZOEG_POS_FEIN":
                case "VERZOEG_POS_GROB":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The byte is signed, so bytes 128–255 map to negative values. Data {0xF6} is
                    // 246, becomes -10, and prints "-1 m/s²"; {0x0A} prints "1 m/s²". Two-byte
                    // data decodes to 0 and prints "0 m/s²".
                    return PrintNumber(GetFloat_Neg128(data) / 10f) + " m/s²";

                // Scaling Factor 1/64, Add + 2.5, Add m/s²
                case "C03_UNTERSTEUERSCHWELLE_2":
                case "C04_UEBERSTEUERN_MUE_1_2":
                case "C04_UNTERSTEUERSCHWELLE_2":
                case "C07_UEBERSTEUERN_MUE_1_2":
                case "C08_UEBERSTEUERN_MUE_1_2":
                case "C08_UNTERSTEUERN_MUE_1_2":
                case "C09_UEBERSTEUERN_MUE_1_2":
                case "C09_UNTERSTEUERN_MUE_1_2":
                case "C0A_UEBERSTEUERN_MUE_1_2":
                case "C0A_UNTERSTEUERN_MUE_1_2":
                case "C0B_UEBERSTEUERN_MUE_1_2":
                case "C0B_UNTERSTEUERN_MUE_1_2":
                case "C0C_UEBERSTEUERN_MUE_1_2":
                case "C0C_UNTERSTEUERN_MUE_1_2":
                case "C0D_UEBERSTEUERN_MUE_1_2":
                case "C0D_UNTERSTEUERN_MUE_1_2":
                case "C0E_UEBERSTEUERN_MUE_1_2":
                case "C0E_UNTERSTEUERN_MUE_1_2":
                case "C0F_UEBERSTEUERN_MUE_1_2":
                case "C0F_UNTERSTEUERN_MUE_1_2":
                case "M3_UEBERSTEUERN_MUE_1_2":
                case "UEBERSTEUERN_MUE_1_2":
                case "UNTERSTEUERN_MUE_1_2":
                case "UNTERSTEUERSCHWELLE_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The signed byte over 64 is added to 2.5. Data {0xC0} becomes -64, giving 2.5
                    // - 1 = "1.5 m/s²"; the one-byte range runs from 0.5 for 0x80 to about 4.484
                    // for 0x7F.
                    return PrintNumber(2.5 + GetFloat_Neg128(data) / 64f) + " m/s²";

                // Scaling Factor 1/128, Add + 1.5, Add m/s²
                case "C04_UEBERSTEUERN_MUE_0_2":
                case "C07_UEBERSTEUERN_MUE_0_2":
                case "UEBERSTEUERN_MUE_0_2":
                case "UNTERSTEUERN_MUE_0_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {0x40} is 64, giving 1.5 + 0.5 = "2 m/s²"; {0x80} becomes -128 and
                    // gives "0.5 m/s²".
                    return PrintNumber(1.5 + GetFloat_Neg128(data) / 128f) + " m/s²";

                // Scaling Factor 10, Add Nm
                case "C_AAT_SCHUB_AUS_OFFSET":
                case "C_AAT_SCHUB_EIN_OFFSET":
                case "C10C_AAT_SCHUB_AUS_OFFSET":
                case "C10C_AAT_SCHUB_EIN_OFFSET":
                case "E84_AAT_SCHUB_AUS_OFFSET":
                case "E84_AAT_SCHUB_EIN_OFFSET":
                case "E84C_AAT_SCHUB_AUS_OFFSET":
                case "E84C_AAT_SCHUB_EIN_OFFSET":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {15} gives 150 and prints "150 Nm".
                    return PrintNumber(GetFloat(data) * 10f) + " Nm";

                // Scaling Factor 8, Add Nm
                case "MOTOR_DREHM_MAX_CHAR":
                case "MOTOR_DREHM_MAX_CHAR_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {50} gives 400 and prints "400 Nm".
                    return PrintNumber(GetFloat(data) * 8) + " Nm";

                // Scaling Factor 1/10, Add ohm
                case "ECO_MAX_WID":
                case "ECO_MIN_WID":
                case "SVT_MAX_WID":
                case "SVT_MIN_WID":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {25} gives 2.5 and prints "2.5 ohm".
                    return PrintNumber(GetFloat(data) / 10) + " ohm";

                // Scaling Factor 1, Add pixels
                case "CBD_CCC_FULL_CENTRE":
                case "CBD_CCC_SPLIT_CENTRE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " pixels";

                // Scaling Factor 100, Add rpm
                case "ABSCHALTDREHZAHL_ANLASSER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 100f) + " rpm";

                // Scaling Factor 32, Add rpm
                case "MOTOR_DREHZAHL_MAX":
                case "MOTOR_DREHZAHL_MAX_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {200} gives 6400 and prints "6400 rpm"; bytes from 213 up pass 10000
                    // and switch to the "#" format.
                    return PrintNumber(GetFloat(data) * 32f) + " rpm";

                // Scaling Factor 6, Add s
                case "SLEEPTIMER_FH_KLRAUS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 6f) + " s";

                // Scaling Factor 5, Add s
                case "RLS_RESTART_COMM":
                case "ZEIT_AUTO_ZV_VR":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 5f) + " s";

                // Scaling Factor 4, Add s
                case "LOAD_DUMP_MAX_TIME":
                case "MAX_ZEIT_PH_1_KI_BFH":
                case "MAX_ZEIT_PH_1_KI_BFS":
                case "MAX_ZEIT_PH_1_KI_FAH":
                case "MAX_ZEIT_PH_1_KI_FAS":
                case "MAX_ZEIT_PH_1_LE_BFH":
                case "MAX_ZEIT_PH_1_LE_BFS":
                case "MAX_ZEIT_PH_1_LE_FAH":
                case "MAX_ZEIT_PH_1_LE_FAS":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 4f) + " s";

                // Scaling Factor 2.5, Add s
                case "ZEIT_KALT_RUNDEN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The double literal 2.5 promotes the result to double. Data {3} gives 7.5 and
                    // prints "7.5 s".
                    return PrintNumber(GetFloat(data) * 2.5) + " s";

                // Scaling Factor 2, Add s
                case "ZEITDAUER_BIS_ABSCHALTUNG":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) * 2f) + " s";

                // Scaling Factor 1, Add s
                case "ABSCHALTZEIT_IR":
                case "BLK_TIMER_STAND":
                case "DEF_HEIMLEUCHTEN_CKM":
                case "DEFAULT_ONTIME":
                case "E_CALL_COUNTD_DEL_TMR":
                case "E_CALL_COUNTD_DELAY_T_C06":
                case "E_CALL_COUNTD_DELAY_TIMER":
                case "HEIMLEUCHTEN":
                case "HEIMLEUCHTEN_1":
                case "HEIMLEUCHTEN_2":
                case "HEIMLEUCHTEN_3":
                case "INTERVALLZEIT_STAND":
                case "SBLK_E64_FKT_TIMEOUT":
                case "SEAT_BELT_MONITOR":
                case "SEAT_BELT_MONITOR_ACSM2":
                case "SEAT_BELT_MONITOR_CD":
                case "SEAT_BELT_WARNDAUER":
                case "TIMER_SMS_NACK":
                case "UNP_HEIMLEUCHTEN_CKM":
                case "WL_DAUER":
                case "ZEIT_BIS_AUTOM_SPERREN":
                case "ZEIT_DEKR_N_WDHSP_HKKL":
                case "ZEIT_DEKR_N_WDHSP_HKSCHEI":
                case "ZEIT_DEKR_N_WDHSPERRE_ER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " s";

                // Scaling Factor 1, Add s, Exception
                case "BLOCK_ERKENNUNG_FRWISCHER":
                case "BLOCK_ERKENNUNG_HKWISCHER":
                case "INTERVALLZEIT_HECKWISCHER":
                case "SPERRZ_N_BLOCK_FRWISCHER":
                case "SPERRZ_N_BLOCK_HKWISCHER":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // A first byte of 255 reads as "undefined" for these keywords; data {10}
                    // prints "10 s".
                    if (data[0] >= 255)
                    {
                        return "undefined";
                    }

                    return PrintNumber(GetFloat(data)) + " s";

                // Scaling Factor 1, Add s, Exception
                case "SVS_KLEMMEND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The cut-off here is 31, not 255. First bytes 0–30 print their value in
                    // seconds, and 31 or more prints "∞ s".
                    return (data[0] < 31 ? PrintNumber(GetFloat(data)) : "∞") + " s";

                // Scaling Factor 1/2, Add s
                case "ALARM_PAUSE_TIME":
                case "ALARM_TIME_EXT_SUPPLY":
                case "ALARM_TIME_SELF_SUPPLY":
                case "AUTO_LOSF_WARTEZEIT":
                case "FBD_MOTORLAUF":
                case "FBD_MOTORSTART":
                case "INTERVALLZEIT_HK_WISC_RG":
                case "K_ZEITSCHRANKE_A_BLIND":
                case "TEMPOMAT_SETZ_ANZ_DAUER":
                case "TIMEOUT_NACH_FEHLSPAN_BFS":
                case "TIMEOUT_NACH_FEHLSPAN_FAS":
                case "TIMEOUT_NACH_FEHLSPANNUNG":
                case "ZEITSCHRANKE_A_BLIND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {5} gives 2.5 and prints "2.5 s".
                    return PrintNumber(GetFloat(data) / 2) + " s";

                // Scaling Factor 1/4, Add s
                case "DAB_FROM_FM":
                case "DAB_TO_FM":
                case "SHD_TIMEOUTLIMPHOMETIME":
                case "SHD_TIMEOUTTIME":
                case "SOS_TIMEOUTLIMPHOMETIME":
                case "SOS_TIMEOUTTIME":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {6} gives 1.5 and prints "1.5 s".
                    return PrintNumber(GetFloat(data) / 4f) + " s";

                // Scaling Factor 1/5, Add s
                case "CC_F_KUEHLMITTELSTAND":
                case "CC_F_WASCHWASSERSTAND":
                case "MINZEIT_IOUT_ANSTEUER_BT":
                case "MINZEIT_IOUT_ANSTEUER_BTH":
                case "MINZEIT_IOUT_ANSTEUER_FT":
                case "MINZEIT_IOUT_ANSTEUER_FTH":
                case "T_ZEIT_ZUG_NACH_DRUCK_BT":
                case "T_ZEIT_ZUG_NACH_DRUCK_BTH":
                case "T_ZEIT_ZUG_NACH_DRUCK_FT":
                case "T_ZEIT_ZUG_NACH_DRUCK_FTH":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) / 5f) + " s";

                // Scaling Factor 1/10, Add s
                case "FBD_HECKKLAPPE_TOTZEIT":
                case "FBD_PANIK_TOTZEIT":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) / 10f) + " s";

                // Scaling Factor 1/10, Add s
                case "KMFRT_OEFF_HINTEN":
                case "KMFRT_OEFF_SHD":
                case "KMFRT_OEFFNEN":
                case "KMFRT_SCHL_VORNE":
                case "KMFRT_SCHLIESSEN":
                case "KOMFORT_SCHL_SHD":
                case "MAX_KMFRT_UNTERB":
                case "MAX_KMFRT_UNTERB_FBD":
                case "MIND_KMFRT_NACH_UNTERB":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // CAS and CAS_RR store these times with the high byte first and a finer step,
                    // so they take the reversed two-byte path divided by 100. Every other module
                    // divides the value as read by 10.
                    if (module != null)
                    {
                        switch (module)
                        {
                            case "CAS":
                            case "CAS_RR":

                                // On a little-endian platform {0x01, 0xF4} becomes {0xF4, 0x01},
                                // reads as 0x01F4 = 500, and prints "5 s". With a single byte,
                                // Reverse has no effect and the divisor is still 100.
                                return PrintNumber(GetFloat(Reverse(data)) / 100f) + " s";
                        }
                    }

                    // For other modules, data {25} gives 2.5 and prints "2.5 s".
                    return PrintNumber(GetFloat(data) / 10f) + " s";

                // Scaling Factor 1/20, Add s
                case "TOR_DYN_SCHWELLE_ACCRGLT":
                case "TOR_DYN_SCHWELLE_SUS":
                case "TOR_STAT_SCHWELLE_ACCRGLT":
                case "TOR_STAT_SCHWELLE_SUSP":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) / 20f) + " s";

                // Scaling Factor 1/32, Add s
                case "T_MIN_TOR":
                case "T_TOL_B_NACH_A_BLIND":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data) / 32f) + " s";

                // Scaling Factor 1/128, Add s
                case "T_MIN_GONG":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {64} gives 0.5 and prints "0.5 s".
                    return PrintNumber(GetFloat(data) / 128f) + " s";

                // Scaling Factor 10, Add steps
                case "SCHRITTE_KENN_UMSCHAL":
                case "SVT_SCHRITTE":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {12} gives 120 and prints "120 steps".
                    return PrintNumber(GetFloat(data) * 10) + " steps";

                // Scaling Factor 1, Add times
                case "CYCL_TI_BLK":
                case "CYCL_TI_BLK_LM2":
                case "DEF_ZYKL_TIPP_BLK_CKM":
                case "MIND_ANZ_ZYKL_TIPP_BLK":
                case "MIND_ANZ_ZYKL_TIPP_BLK_1":
                case "MIND_ANZ_ZYKL_TIPP_BLK_2":
                case "MIND_ANZ_ZYKL_TIPP_BLK_3":
                case "UNP_ZYKL_TIPP_BLK_CKM":
                case "ANZAHL_NACHWISCHZ_FRONT":
                case "ANZAHL_NACHWISCHZ_HECK":
                case "HAFT_ANZ_RUECKSTEL_BIS_FS":
                case "HAFT_ANZAHL_RUECKSTELL":
                case "N_FSW":
                case "STREETLAMP_COUNT":
                case "WDHSPERRE_HECKKLAPPE":
                case "WDHSPERRE_HKSCHEIBE":
                case "WIEDERHOLSPERRE_ER":
                case "WL_ZYKLEN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " times";

                // Scaling Factor 1, Add times
                // Exception: Wischerblockade
                case "ANZ_EIN_N_BLOCK_FRWISCHER":
                case "ANZ_EIN_N_BLOCK_HKWISCHER":
                case "ANZ_NACHWISCH_FRSCH_WASCH":
                case "ANZ_NACHWISCH_HKSCH_WASCH":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // As for the wiper times, a first byte of 255 reads as "undefined"; data {3}
                    // prints "3 times".
                    if (data[0] >= 255)
                    {
                        return "undefined";
                    }

                    return PrintNumber(GetFloat(data)) + " times";

                // Scaling Factor 1, Add times, Exception: Infinite
                case "MAX_BETAETIGUNG_FOMEHO":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Zero is the infinite case, and any other first byte is shifted down by one.
                    // Data {0} gives "∞ times" and {4} gives "3 times". For two bytes only data[0]
                    // is tested, while the value subtracted from uses both bytes.
                    return (data[0] > 0 ? PrintNumber(GetFloat(data) - 1) : "∞") + " times";

                // Scaling Factor 1/10, Add V
                case "REF_BORD_SPG":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {125} gives 12.5 and prints "12.5 V".
                    return PrintNumber(GetFloat(data) / 10f) + " V";

                // Scaling Factor 5 / 255, Add V
                case "ACHSE_OBERGRENZE":
                case "ACHSE_UNTERGRENZE":
                case "KL_30_UGRENZE":
                case "U_DIMMUNG_STANDL":
                case "U_GEDIMM_BLK_V":
                case "U_GEDIMM_BREMSL":
                case "U_LWR_POTI_STELLUNG_0":
                case "U_LWR_POTI_STELLUNG_1":
                case "U_LWR_POTI_STELLUNG_2":
                case "U_POTI_DIMM_DELTA":
                case "U_POTI_DIMM_MIN":
                case "U_POTI_DIMMER_DELTA":
                case "U_POTI_DIMMER_MIN":
                case "U_POTI_STELLUNG_0":
                case "U_POTI_STELLUNG_1":
                case "U_POTI_STELLUNG_2":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {255} gives 5 and prints "5 V"; {51} prints "1 V".
                    return PrintNumber(GetFloat(data) * 5f / 255f) + " V";

                // Scaling Factor 18 / 255, Add V
                case "ENERGIE_UBATT_LIMIT":
                case "SP_GRENZE":
                case "WERT_SPANNUNG_0":
                case "WERT_SPANNUNG_1":
                case "WERT_SPANNUNG_2":
                case "WERT_SPANNUNG_3":
                case "WERT_SPANNUNG_4":
                case "WERT_SPANNUNG_5":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Data {255} gives 18 and prints "18 V"; {170} gives 12 and prints "12 V".
                    return PrintNumber(GetFloat(data) * 18f / 255f) + " V";

                // Scaling Factor 23 / 1023, Add V
                case "MAX_MOTORSP._MSB/LSB":
                case "MIN_MOTORSP._MSB/LSB":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // The divisor 1023 fits a two-byte value read little-endian. {0xFF, 0x03},
                    // which is 1023, gives 23 and prints "23 V".
                    return PrintNumber(GetFloat(data) * 23f / 1023f) + " V";

                // Scaling Factor 30 / 1023, Add V
                case "KEINE_SPANNUNG_KL30":
                case "MAX_SPANNUNG_KL15_MSB/LSB":
                case "MAX_SPANNUNG_KL30_MSB/LSB":
                case "MIN_SPANNUNG_KL15_MSB/LSB":
                case "MIN_SPANNUNG_KL30":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // {0xFF, 0x03}, which is 1023, gives 30 and prints "30 V"; {0x00, 0x02} is 512
                    // and gives 15.01 V.
                    return PrintNumber(GetFloat(data) * 30f / 1023f) + " V";

                // Scaling Factor 1/40 + 9.625, Add V
                case "EFFEKTIVSPANNUNG_LAMPEN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // Dividing by the double 40.0 keeps the result in double. Data {10} gives 0.25
                    // + 9.625 = 9.875 and prints "9.875 V".
                    return PrintNumber(GetFloat(data) / 40.0 + 9.625) + " V";

                // Scaling Factor 18 / 255 + 0.7, Add V, Exception
                case "ABSCHALTUNG_UNTERSPG":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // A zero first byte is replaced by 132 before scaling. 132 × 18 / 255 + 0.7 ≈
                    // 10.0176 prints "10.02 V", while data {170} gives 12 + 0.7 = "12.7 V". Only
                    // data[0] is tested, so a two-byte value with a zero first byte also takes the
                    // substitute.
                    return PrintNumber((data[0] > 0 ? GetFloat(data) : 132) * 18f / 255 + 0.7) + " V";

                // Scaling Factor 18 / 255, Add V
                case "PWM_AL":
                case "PWM_AN_BLK_H":
                case "PWM_AN_BLK_H_34":
                case "PWM_AN_NSL_SL":
                case "PWM_AN_SL_V_AL_1":
                case "PWM_AN_SL_V_AL_1_34":
                case "PWM_AN_SL_V_FL_1":
                case "PWM_AN_SL_V_FL_1_34":
                case "PWM_ANS_RL_BL_2_AL":
                case "PWM_ANS_RL_BL_2_AL_33":
                case "PWM_ANS_RL_BL_2_FL":
                case "PWM_ANS_RL_BL_2_FL_33":
                case "PWM_ANST_1_UNBELEGT":
                case "PWM_ANST_2_UNBELEGT":
                case "PWM_ANST_3_UNBELEGT":
                case "PWM_ANST_BL_2_SL":
                case "PWM_ANST_FL_BIXENON":
                case "PWM_ANST_NSL_SL":
                case "PWM_ANST_RL_BL_1_BL":
                case "PWM_ANST_RL_BL_1_L_BL":
                case "PWM_ANST_RL_BL_1_R_BL":
                case "PWM_ANST_RL_BL_2_AL":
                case "PWM_ANST_RL_BL_2_BL":
                case "PWM_ANST_RL_BL_2_FL":
                case "PWM_ANST_RL_BL_2_L_BL":
                case "PWM_ANST_RL_BL_2_R_BL":
                case "PWM_ANST_RL_BL_BL":
                case "PWM_ANST_RL_BL_BL_33":
                case "PWM_ANSTEUERUNG_AL":
                case "PWM_ANSTEUERUNG_AL_33":
                case "PWM_ANSTEUERUNG_AL_L":
                case "PWM_ANSTEUERUNG_AL_LM2":
                case "PWM_ANSTEUERUNG_AL_R":
                case "PWM_ANSTEUERUNG_BFD_AUSG":
                case "PWM_ANSTEUERUNG_BIXENON":
                case "PWM_ANSTEUERUNG_BL":
                case "PWM_ANSTEUERUNG_BL_L":
                case "PWM_ANSTEUERUNG_BL_M":
                case "PWM_ANSTEUERUNG_BL_M_1":
                case "PWM_ANSTEUERUNG_BL_MITTE":
                case "PWM_ANSTEUERUNG_BL_R":
                case "PWM_ANSTEUERUNG_BLK_H":
                case "PWM_ANSTEUERUNG_BLK_H_L":
                case "PWM_ANSTEUERUNG_BLK_H_R":
                case "PWM_ANSTEUERUNG_BLK_HI":
                case "PWM_ANSTEUERUNG_BLK_LH":
                case "PWM_ANSTEUERUNG_BLK_LV":
                case "PWM_ANSTEUERUNG_BLK_LZ":
                case "PWM_ANSTEUERUNG_BLK_RH":
                case "PWM_ANSTEUERUNG_BLK_RV":
                case "PWM_ANSTEUERUNG_BLK_RZ":
                case "PWM_ANSTEUERUNG_BLK_V":
                case "PWM_ANSTEUERUNG_BLK_V_2":
                case "PWM_ANSTEUERUNG_BLK_V_L":
                case "PWM_ANSTEUERUNG_BLK_V_L_2":
                case "PWM_ANSTEUERUNG_BLK_V_R":
                case "PWM_ANSTEUERUNG_BLK_V_R_2":
                case "PWM_ANSTEUERUNG_BLK_VORN":
                case "PWM_ANSTEUERUNG_BLK_Z":
                case "PWM_ANSTEUERUNG_BLK_Z_L":
                case "PWM_ANSTEUERUNG_BLK_Z_R":
                case "PWM_ANSTEUERUNG_FERNLICHT":
                case "PWM_ANSTEUERUNG_FL":
                case "PWM_ANSTEUERUNG_FL_33":
                case "PWM_ANSTEUERUNG_FL_34":
                case "PWM_ANSTEUERUNG_FL_L":
                case "PWM_ANSTEUERUNG_FL_R":
                case "PWM_ANSTEUERUNG_IB":
                case "PWM_ANSTEUERUNG_IB2":
                case "PWM_ANSTEUERUNG_IL":
                case "PWM_ANSTEUERUNG_KZL":
                case "PWM_ANSTEUERUNG_KZL_33":
                case "PWM_ANSTEUERUNG_KZL_L":
                case "PWM_ANSTEUERUNG_KZL_R":
                case "PWM_ANSTEUERUNG_NSL":
                case "PWM_ANSTEUERUNG_NSL_33":
                case "PWM_ANSTEUERUNG_NSL_BL":
                case "PWM_ANSTEUERUNG_NSL_L":
                case "PWM_ANSTEUERUNG_NSL_LI":
                case "PWM_ANSTEUERUNG_NSL_R":
                case "PWM_ANSTEUERUNG_NSL_SL":
                case "PWM_ANSTEUERUNG_NSW":
                case "PWM_ANSTEUERUNG_NSW_L":
                case "PWM_ANSTEUERUNG_NSW_R":
                case "PWM_ANSTEUERUNG_RFS":
                case "PWM_ANSTEUERUNG_RFS_33":
                case "PWM_ANSTEUERUNG_RFS_34":
                case "PWM_ANSTEUERUNG_RFS_L":
                case "PWM_ANSTEUERUNG_RFS_R":
                case "PWM_ANSTEUERUNG_RL":
                case "PWM_ANSTEUERUNG_RL_33":
                case "PWM_ANSTEUERUNG_RL_BL":
                case "PWM_ANSTEUERUNG_RL_BL_1":
                case "PWM_ANSTEUERUNG_RL_BL_1_L":
                case "PWM_ANSTEUERUNG_RL_BL_1_R":
                case "PWM_ANSTEUERUNG_RL_BL_2":
                case "PWM_ANSTEUERUNG_RL_BL_2_L":
                case "PWM_ANSTEUERUNG_RL_BL_2_R":
                case "PWM_ANSTEUERUNG_RL_BL_L":
                case "PWM_ANSTEUERUNG_RL_BL_R":
                case "PWM_ANSTEUERUNG_SL2_RE_HI":
                case "PWM_ANSTEUERUNG_SL3_LI_HI":
                case "PWM_ANSTEUERUNG_SL3_RE_HI":
                case "PWM_ANSTEUERUNG_SL_H":
                case "PWM_ANSTEUERUNG_SL_LH":
                case "PWM_ANSTEUERUNG_SL_LHI":
                case "PWM_ANSTEUERUNG_SL_LI_HI":
                case "PWM_ANSTEUERUNG_SL_LV":
                case "PWM_ANSTEUERUNG_SL_RE_HI":
                case "PWM_ANSTEUERUNG_SL_RH":
                case "PWM_ANSTEUERUNG_SL_RHI":
                case "PWM_ANSTEUERUNG_SL_RV":
                case "PWM_ANSTEUERUNG_SL_V":
                case "PWM_ANSTEUERUNG_SL_V_AL":
                case "PWM_ANSTEUERUNG_SL_V_FL":
                case "PWM_ANSTEUERUNG_SL_V_I":
                case "PWM_ANSTEUERUNG_SL_V_L":
                case "PWM_ANSTEUERUNG_SL_V_R":
                case "PWM_ANSTEUERUNG_SL_VO_LI":
                case "PWM_ANSTEUERUNG_SL_VO_RE":
                case "PWM_ANSTEUERUNG_SML":
                case "PWM_ANSTEUERUNG_SML_33":
                case "PWM_ANSTEUERUNG_VA":
                case "PWM_ANSTEUERUNG_VFB":
                case "PWM_ANSTEUERUNG_ZU_1":
                case "PWM_ANSTEUERUNG_ZU_2":
                case "PWM_ANSTEUERUNG_ZU_3":
                case "PWM_ANSTEUERUNG_ZUSTZBLK":
                case "PWM_BFD":
                case "PWM_BFD_3R":
                case "PWM_BFD_ALS_SL":
                case "PWM_BFD_ERSETZT_RL_BL_1":
                case "PWM_BFD_ERSETZT_SL_1":
                case "PWM_BFD_FKT_SL":
                case "PWM_BL1__GR_BL":
                case "PWM_BL1__KL_BL":
                case "PWM_BL2__GR_BL":
                case "PWM_BL_FKT_BL":
                case "PWM_BL_FKT_SL":
                case "PWM_BL_M":
                case "PWM_BL_M_1":
                case "PWM_BLK_H":
                case "PWM_BLK_V":
                case "PWM_BLK_V_FKT_SIDEMARKER":
                case "PWM_BLK_Z":
                case "PWM_FL":
                case "PWM_FL_ALS_CORNERLIGHT":
                case "PWM_FL_BEI_BIXENON":
                case "PWM_FL_BIX":
                case "PWM_FL_FKT_DRL":
                case "PWM_FL_FKT_DRL_33":
                case "PWM_FL_FKT_DRL_3R":
                case "PWM_FL_N":
                case "PWM_FL_NSW_FKT_ABBLIEGEL":
                case "PWM_FL_NSW_FKT_ABBLIEGELI":
                case "PWM_FRA_H":
                case "PWM_FRA_H_FKT_BFD":
                case "PWM_FRA_V":
                case "PWM_FRA_V_FKT_SIDEMARKER":
                case "PWM_FRA_Z_AN_SML":
                case "PWM_IB":
                case "PWM_KZL":
                case "PWM_KZL_3R":
                case "PWM_NSL":
                case "PWM_NSL_FKT_BFD":
                case "PWM_NSL_FKT_BL_BEI_BFD":
                case "PWM_NSL_FKT_SL":
                case "PWM_NSL_ODER_BFD_ALS_BL":
                case "PWM_NSL_ODER_BFD_FKT_BL":
                case "PWM_NSW":
                case "PWM_NSW_3R":
                case "PWM_NSW_FKT_PARKL":
                case "PWM_NSW_FKT_TFL":
                case "PWM_NSW_PARKL":
                case "PWM_NSW_TFL":
                case "PWM_PIN_05_62":
                case "PWM_PIN_05_62_33":
                case "PWM_PIN_05_62_34":
                case "PWM_PIN_11_63":
                case "PWM_PIN_11_63_33":
                case "PWM_PIN_22_68_24_39":
                case "PWM_PIN_25_40":
                case "PWM_POL":
                case "PWM_POL_BEI_AKTIVEN_AL":
                case "PWM_POL_BEI_AKTIVEN_FL":
                case "PWM_RFS":
                case "PWM_RL1_ERS_BL1":
                case "PWM_RL_BL_1_FKT_BL":
                case "PWM_RL_BL_1_FKT_PARKL":
                case "PWM_RL_BL_1_FKT_PARKL_33":
                case "PWM_RL_BL_1_FKT_PARKL_C09":
                case "PWM_RL_BL_1_FKT_SL":
                case "PWM_RL_BL_2_FKT_BL":
                case "PWM_RL_BL_2_FKT_SL":
                case "PWM_RL_BL_FKT_BL":
                case "PWM_RL_BL_FKT_SL":
                case "PWM_SIDEMARKER_BLK_V":
                case "PWM_SL_1_FKT_BL_TFL":
                case "PWM_SL_1_FKT_PARKL":
                case "PWM_SL_1_FKT_SL_TFL":
                case "PWM_SL_1_FKT_SL_TFL_DIMM":
                case "PWM_SL_2_FKT_BL":
                case "PWM_SL_2_FKT_SL":
                case "PWM_SL_V":
                case "PWM_SL_V_BEI_AKTIV_AL_C09":
                case "PWM_SL_V_BEI_AKTIV_FL_C09":
                case "PWM_SL_V_BEI_AKTIVEN_AL":
                case "PWM_SL_V_BEI_AKTIVEN_FL":
                case "PWM_VFB":

                // Scaling Factor 18 / 4095, Add V
                // Scaling Factor 100 / 4095, Add %
                case "PWM_WERT2_ALS_BL_AUSGANG":
                case "PWM_WERT2_ALS_SL_AUSGANG":
                case "PWM_WERT2_BLK_ZUSATZFKT":
                case "PWM_WERT2_FL_BIXENON":
                case "PWM_WERT2_FL_BIXENON_LM2":
                case "PWM_WERT2_NSL_ZUSATZFKT":
                case "PWM_WERT2_SL3_ZUSATZFKT":

                    // This section checks only for null. An empty array skips the two-byte path,
                    // passes the module checks, decodes to 0 in GetFloat, and prints "0 V" unless
                    // the module returns null first.
                    if (data == null)
                    {
                        return "?";
                    }

                    // A two-byte value packs a 12-bit number with a flag nibble: when the high
                    // nibble of the high byte is zero the value is a voltage over 4095, otherwise
                    // it is masked to 12 bits and shown as a percentage.
                    if (data.Length == 2)
                    {
                        if (module != null)
                        {
                            switch (module)
                            {
                                case "LM2_E83":
                                case "LSZ":

                                    // LM2_E83 and LSZ produce no text for two-byte PWM values; the
                                    // caller gets null as for an unknown keyword.
                                    return null;

                                case "FRM3_E7X":
                                case "FRM3_E89":
                                case "FRM3_R56":

                                    // For the FRM3 modules the first byte is the high byte, so the
                                    // pair is swapped before decoding. {0x0F, 0xFF} becomes {0xFF,
                                    // 0x0F}, reads as 4095 on a little-endian platform, and prints
                                    // "18 V".
                                    if (data[0] <= 0x0F)
                                    {
                                        return PrintNumber(GetFloat(new byte[] { data[1], data[0] }) * 18f / 4095f) + " V";
                                    }

                                    // The high nibble of data[0] was non-zero, so it is stripped
                                    // before decoding. {0x1F, 0xFF} becomes {0xFF, 0x0F}, reads as
                                    // 4095, and prints "100 %"; {0x18, 0x00} gives 2048 and prints
                                    // "50.01 %".
                                    return PrintNumber(GetFloat(new byte[] { data[1], (byte)(data[0] & 0x0F) }) * 100f / 4095f) + " %";
                            }
                        }

                        // Every other module stores the low byte first, so the flag nibble is in
                        // data[1]. {0xFF, 0x0F} reads as 4095 and prints "18 V", and {0x00, 0x08}
                        // gives 2048 × 18 / 4095 ≈ 9.003 V.
                        if (data[1] <= 0x0F)
                        {
                            return PrintNumber(GetFloat(data) * 18f / 4095f) + " V";
                        }

                        // The flag nibble of data[1] is masked off to leave 12 bits: {0xFF, 0x1F}
                        // becomes {0xFF, 0x0F}, reads as 4095, and prints "100 %".
                        return PrintNumber(GetFloat(new byte[] { data[0], (byte)(data[1] & 0x0F) }) * 100f / 4095f) + " %";
                    }

                    // Past the two-byte branch the data has one byte, none, or more than two. The
                    // listed lighting modules return null here, and every other module falls
                    // through to the 18/255 scale.
                    if (module != null)
                    {
                        switch (module)
                        {
                            case "LCM":
                            case "LSZ":

                                return null;

                            case "LM_AHL":
                            case "LM_E60":
                            case "LM_E65":
                            case "LM_RR":

                                return null;
                        }
                    }

                    // Data {255} gives 18 and prints "18 V", and {170} prints "12 V". Lengths 0
                    // and 3 or more decode to 0 and print "0 V".
                    return PrintNumber(GetFloat(data) * 18f / 255f) + " V";

                // Scaling Factor 1, Add weeks
                case "CBS_GELB":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    return PrintNumber(GetFloat(data)) + " weeks";

                // String, Add text
                case "BACKUP_DESTINATION_ADDRES":
                case "BACKUP_SMSC_ADDRESS":
                case "DEF_DESTINATION_ADDRESS":
                case "DEFAULT_SMSC_ADDRESS":
                case "GATS_SMS_DESTIN_BACKUP":
                case "GATS_SMS_DESTIN_DEFAULT":
                case "GATS_SMSC_BACKUP":
                case "GATS_SMSC_DEFAULT":
                case "GATS_SMSC_OR_AMPS_BACKUP":
                case "GATS_SMSC_OR_AMPS_DFLT":
                case "HOTLINE_ADDRESS":
                case "INCOMING_RS_CALL_NR_BKUP":
                case "INCOMING_RS_CALL_NUMBER":
                case "INCOMING_SVT_CALL_NR_BKUP":
                case "INCOMING_SVT_CALL_NUMBER":
                case "NON_TELEMATIC_E_CALL_NR":
                case "NON_TELEMATIC_ECALL_NR":
                case "OUTGOING_RS_CALL_NUMBER":
                case "OUTGOING_SVT_CALL_NUMBER":
                case "EMERGENCY_NUMBER":
                case "BT_UFN":

                    if (data == null || data.Length == 0)
                    {
                        return "?";
                    }

                    // These values are text, not numbers: the bytes are turned straight into
                    // characters by GetString, with control bytes dropped, and no unit is added.
                    return GetString(data);
            }

            // Reached only when the keyword matches no case label. Null here means "no formula for
            // this keyword", the same value the guard at the top returns for missing arguments.
            return null;
        }

        /// <summary>
        /// Strips an index suffix of one or two digits in brackets, so "NAME[3]" and "NAME[12]"
        /// both return "NAME". "NAME[123]" is returned unchanged because the optional group allows
        /// at most two digits. The keyword must be non-empty, since the last character is read
        /// without a length check.
        /// </summary>
        private static string GetKeywordBase(string keyword)
        {
            // Keywords not ending in ']' cannot carry the suffix, so they skip building and
            // running the regular expression.
            if (keyword[keyword.Length - 1] != ']')
            {
                return keyword;
            }

            // The lazy ".*?" takes as little as possible, which lets the optional bracket group
            // claim the suffix right before the end anchor. When the group cannot match, the lazy
            // part grows to the whole string and the keyword comes back unchanged.
            var regex = new Regex("^(?<keyword>.*?)(\\[\\d{1,2}\\])?$");
            var match = regex.Match(keyword);

            // The pattern fails only if the keyword holds a line break, because '.' does not cross
            // one; the input is then returned as given.
            if (!match.Success)
            {
                return keyword;
            }

            // The named group holds everything before the stripped suffix, so "A_B[7]" yields
            // "A_B".
            return match.Groups["keyword"].Value;
        }

        /// <summary>
        /// Builds a new array in which each byte is the mask byte minus the data byte, wrapped to
        /// 0–255; data is not modified. The mask must hold at least one byte, or indexing it
        /// throws.
        /// </summary>
        private static byte[] Invert(byte[] data, byte[] mask)
        {
            var dataNew = new byte[data.Length];

            for (var i = 0; i < data.Length; i++)
            {
                // A mask of exactly two bytes alternates by position, mask[0] for even indexes and
                // mask[1] for odd ones; a mask of any other length uses mask[0] for every byte.
                // With mask {0xFF} and data {0x0A} the result is 0xF5 = 245, and 0x05 - 0x0A wraps
                // to 0xFB.
                dataNew[i] = (byte)(((mask.Length != 2) ? mask[0] : mask[i % 2 == 0 ? 0 : 1]) - data[i]);
            }

            return dataNew;
        }

        /// <summary>
        /// LINQ's Reverse yields the bytes in reverse order into a new array, so the caller's array
        /// keeps its order. Formulas use it to read two-byte values stored high byte first.
        /// </summary>
        private static byte[] Reverse(byte[] data)
        {
            return data.Reverse().ToArray();
        }

        /// <summary>
        /// Decodes one byte as 0–255 or two bytes as an unsigned 16-bit value, both as float. Every
        /// other length, empty included, yields 0. That is why a three-byte input prints a zero
        /// value rather than "?" in most formulas.
        /// </summary>
        private static float GetFloat(byte[] data)
        {
            switch (data.Length)
            {
                case 1:
                    return data[0];

                case 2:
                    // BitConverter reads in the platform's byte order. On a little-endian
                    // platform, the usual case, {0x34, 0x12} reads as 0x1234 = 4660; callers that
                    // expect the high byte first pass the array through Reverse first.
                    return BitConverter.ToUInt16(data, 0);

                default:
                    return 0f;
            }
        }

        /// <summary>
        /// Maps a single byte to its distance above 128, with anything below clamped to zero: 200
        /// gives 72, 128 gives 0, and 100 gives 0. Other lengths give 0.
        /// </summary>
        private static float GetFloat_0_128(byte[] data)
        {
            if (data.Length == 1)
            {
                return data[0] < 128 ? 0 : data[0] - 128;
            }

            return 0f;
        }

        /// <summary>
        /// Reads a single byte as an 8-bit two's-complement value: 0–127 stay as they are and
        /// 128–255 become -128 to -1, so 0xF6 gives -10. Other lengths give 0.
        /// </summary>
        private static float GetFloat_Neg128(byte[] data)
        {
            if (data.Length == 1)
            {
                return data[0] < 128 ? data[0] : data[0] - 256;
            }

            return 0f;
        }

        /// <summary>
        /// Reads a single byte as a 4-bit two's-complement value: 0–7 stay as they are and 8–15
        /// become -8 to -1, so 15 gives -1. Other lengths give 0.
        /// </summary>
        private static float GetFloat_Neg8(byte[] data)
        {
            if (data.Length == 1)
            {
                return data[0] < 8 ? data[0] : data[0] - 16;
            }

            return 0f;
        }

        /// <summary>
        /// Formats every scaled number for display, using the current culture, so the decimal
        /// separator follows the thread culture. Values below 10000, including all negative ones,
        /// get at most four significant digits. Larger values are rounded to an integer.
        /// </summary>
        private static string PrintNumber(double value)
        {
            // Float division by zero in formulas such as the 10/x frequency produces infinity
            // rather than an exception; it is shown as the symbol "∞" instead of the framework's
            // own infinity text.
            if (double.IsInfinity(value))
            {
                return "∞";
            }

            if (value < 10000)
            {
                // G4 keeps four significant digits and drops trailing zeros, which hides float
                // noise: 2.5999999046 prints "2.6" and 3.10584 prints "3.106". A value that rounds
                // up to 10000 under G4, such as 9999.9, prints in exponent form as "1E+04".
                return value.ToString("G4");
            }

            // "#" prints the value rounded to a whole number with no group separators, so 25600
            // prints "25600" and 30000.4 prints "30000".
            return value.ToString("#");
        }

        /// <summary>
        /// Builds text by taking each byte as a character code of the same value, so bytes
        /// 0x80–0xFF become the characters U+0080–U+00FF. Data {0x2B, 0x34, 0x00} yields "+4".
        /// </summary>
        private static string GetString(byte[] data)
        {
            var sb = new StringBuilder();

            foreach (var dataByte in data)
            {
                // Bytes 0x00–0x1F are dropped wherever they appear, so padding or terminator bytes
                // at the end, or in the middle, do not reach the output.
                if (dataByte <= 0x1F)
                {
                    continue;
                }

                sb.Append((char)dataByte);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads only data[0], applies each operation to it in order, then renders the byte
        /// according to unit. It returns null when unit is null or none of 'a', 'd' or 'h'. data
        /// must hold at least one byte.
        /// </summary>
        private static string GetSpecial(byte[] data, char? unit, byte[][] operations)
        {
            // A byte copy, so every later step wraps modulo 256, and the caller's array is never
            // changed.
            var dataValue = data[0];

            if (operations != null)
            {
                foreach (var operation in operations)
                {
                    var operationChar = operation[0];
                    // Each operation is a selector byte followed by a little-endian UInt16 operand
                    // in bytes 1–2. An operation shorter than three bytes makes BitConverter
                    // throw, including for '>' and '!', which do not use the operand.
                    var operationValue = BitConverter.ToUInt16(operation, 1);

                    switch (operationChar)
                    {
                        case (byte)'>':
                            // '>' leaves the value as it is and moves on to the next operation.
                            break;

                        case (byte)'!':
                            // '!' flips every bit of the byte: 0x35 becomes 0xCA.
                            dataValue = (byte)(~dataValue);
                            break;

                        case (byte)'-':
                            // '-' adds the operand's low byte with wrap-around: 250 with operand
                            // 10 gives 4. An operand of 0x0105 contributes only 0x05.
                            dataValue += (byte)(operationValue);
                            break;

                        case (byte)'+':
                            // '+' subtracts the operand's low byte with wrap-around: 3 with
                            // operand 5 gives 254.
                            dataValue -= (byte)(operationValue);
                            break;
                    }
                }
            }

            // A null unit skips formatting and yields null, as does any unit character other than
            // the three handled below.
            if (unit != null)
            {
                switch (unit.Value)
                {
                    case 'a':

                        // 'a' shows the byte as one ASCII character, but only for digits and
                        // letters. 0x41 gives "A", while 0x20 or 0x7B gives "?".
                        if ((dataValue >= 0x30 && dataValue <= 0x39) || // 0 - 9
                            (dataValue >= 0x41 && dataValue <= 0x5A) || // A - Z
                            (dataValue >= 0x61 && dataValue <= 0x7A))   // a - z
                        {
                            return ((char)dataValue).ToString();
                        }

                        return "?";

                    case 'd':
                        // 'd' shows the byte as a decimal number, but only for 0 to 9. Byte 7
                        // gives "7", while byte 0x37 gives "?" because it is above 9.
                        if (dataValue >= 0x00 && dataValue <= 0x09)
                        {
                            return dataValue.ToString();
                        }

                        return "?";

                    case 'h':
                        // 'h' prints uppercase hexadecimal with no padding: 10 gives "A", 0x0F
                        // gives "F", and 255 gives "FF".
                        return dataValue.ToString("X");
                }
            }

            // Reached when unit is null or an unhandled character; the operations have still run,
            // but their result is not returned.
            return null;
        }
    }
}
