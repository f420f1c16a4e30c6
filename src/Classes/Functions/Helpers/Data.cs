/*
 * Compares two byte arrays element by element; a null on either side or unequal lengths count as
 * different.
 */
namespace ElveBex.Classes.Functions.Helpers {

    public struct Data {
        public static bool Equals(byte[] data1, byte[] data2) {
            if (data1 == null || data2 == null || data1.Length != data2.Length) return false;
            for (int i = 0; i < data1.Length; i++) if (data1[i] != data2[i]) return false;
            return true;
        }
    }

}
