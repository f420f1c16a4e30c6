/*
 * Concrete property arrays, one class per keyword base, each fixing the buffer length in bytes;
 * most render through the default hex output, CODIERDATUM as a date and the SCHLUESSEL classes as
 * hex digits plus a final character.
 */
namespace ElveBex.Classes.Functions.PropertyArrays {
    /// <summary>
    /// The class name must equal the keyword base exactly, since instances are created by type
    /// name.
    /// </summary>
    public class SIA_DATUM : PropertyArrayListItem {
        public override int Length {
            get {
                return 4;
            }
        }
    }

    public class WERK_NR : PropertyArrayListItem {
        public override int Length {
            get {
                return 4;
            }
        }
    }

    public class POLSTER_CODE : PropertyArrayListItem {
        public override int Length {
            get {
                return 4;
            }
        }
    }

    public class LACK_CODE : PropertyArrayListItem {
        public override int Length {
            get {
                return 4;
            }
        }
    }

    public class TEILENUMMER : PropertyArrayListItem {
        public override int Length {
            get {
                return 7;
            }
        }
    }

    public class KL30_STUNDENZ_OFFSET : PropertyArrayListItem {
        public override int Length {
            get {
                return 6;
            }
        }
    }

    public class HAENDLER_NR : PropertyArrayListItem {
        public override int Length {
            get {
                return 5;
            }
        }
    }

    public class FAHRGESTELL_NR_KOMPL : PropertyArrayListItem {
        public override int Length {
            get {
                return 7;
            }
        }
    }

    public class AM_SCHLUESSEL : SchluesselBase {

        public override int Length {
            get {
                return 11;
            }
        }
    }

    public class CODIERDATUM : PropertyArrayListItem {

        public override int Length {
            get {
                return 6;
            }
        }

        public override string GetValue(byte[] data) {
            // Each pair of bytes forms a two-digit number, so {9,8,0,3,1,5} yields year 98, month
            // 3, day 15 and the text "1998-03-15".
            int y = data[0] * 10 + data[1];
            int m = data[2] * 10 + data[3];
            int d = data[4] * 10 + data[5];
            // Years above 75 get the 19 prefix, 75 and below get 20; a zero day drops the day
            // part, and a zero month gives "?".
            if (m != 0 && d != 0) {
                return string.Format("{0}{1:00}-{2:00}-{3:00}", y > 75 ? 19 : 20, y, m, d);
            }
            else if (m != 0) {
                return string.Format("{0}{1:00}-{2:00}", y > 75 ? 19 : 20, y, m);
            }
            return "?";
        }
    }

    public abstract class SchluesselBase : PropertyArrayListItem {

        /// <summary>
        /// Every byte but the last is written in hex without padding, so 0x0A adds "A" and 0x12
        /// adds "12"; the last byte follows a space, as itself when it is a digit or Latin letter,
        /// else as "?".
        /// </summary>
        public override string GetValue(byte[] data) {
            var value = new System.Text.StringBuilder();
            for (int i = 0; i < data.Length; i++) {
                var ch = data[i];
                if (i < data.Length - 1) {
                    value.AppendFormat("{0:X}", ch);
                }
                else if ((ch >= 48 && ch <= 57) || (ch >= 65 && ch <= 90) || (ch >= 97 && ch <= 122)) {
                    value.AppendFormat(" {0}", (char)ch);
                }
                else {
                    value.Append(" ?");
                }
            }
            return value.ToString();
        }
    }

    public class GM_SCHLUESSEL : SchluesselBase {

        public override int Length {
            get {
                return 9;
            }
        }
    }

    public class SA_SCHLUESSEL : SchluesselBase {

        public override int Length {
            get {
                return 17;
            }
        }
    }

    public class VN_SCHLUESSEL : SchluesselBase {

        public override int Length {
            get {
                return 11;
            }
        }
    }

    public class FAHRGESTELL_NR : PropertyArrayListItem {

        public override int Length {
            get {
                return 17;
            }
        }
    }

}
