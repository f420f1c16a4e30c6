/*
 * Looks up comment text for a type and identifier in an AtList or a ZstList, and returns an empty
 * string when the list is null.
 */
using ElveBex.Classes.Daten.At;
using ElveBex.Classes.Daten.Zst;

namespace ElveBex.Classes.Daten.Fields.Helpers {
    public struct Comment {
        public static string ToString(string type, string identifier, AtList atList) {
            return atList != null ? atList[type, identifier, null] : string.Empty;
        }

        public static string ToString(string type, string identifier, string[] date, AtList atList) {
            // A date is passed on only when the array has exactly one entry; otherwise the lookup
            // uses an empty date.
            return atList != null ? atList[type, identifier, date.Length == 1 ? date[0] : string.Empty] : string.Empty;
        }

        public static string ToString(string type, string identifier, ZstList zstList) {
            return zstList != null ? zstList[type, identifier, null] : string.Empty;
        }

        public static string ToString(string type, string identifier, byte vn, string date, ZstList zstList) {
            // The V/N byte is put in front of a non-empty date, so 'V' with "0420" gives "V0420".
            // An empty date stays empty.
            return zstList != null ? zstList[type, identifier, date != string.Empty ? ((char)vn).ToString() + date : date] : string.Empty;
        }
    }
}
