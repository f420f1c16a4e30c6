/*
 * Computes a 16-bit CRC, least significant bit first, from a 256-entry lookup table that each
 * instance builds once from the polynomial constant.
 */
namespace ElveBex.Classes.Checksums {
    using System.Linq;
    
    public class Crc16 {
        private const ushort Polynomial = 40961;
        
        private ushort[] CrcTable { get; } = new ushort[256];
        
        public Crc16() {
            this.CreateCrcTable();
        }
        
        /// <summary>
        /// Entry i is the register value after shifting the eight bits of i through a register that
        /// starts at zero, so entry 0 is 0.
        /// </summary>
        private void CreateCrcTable() {
            for (ushort i = 0; (i < this.CrcTable.Length); i++) {
                ushort value = 0;
                ushort temp = i;
                for (byte c = 0; (c < 8); c++) {
                    // Bit-reflected step: the register shifts right, and the polynomial is XORed
                    // in when its outgoing bit differs from the next data bit; the literal has the
                    // same value as Polynomial.
                    if ((((value ^ temp) & 1) != 0)) {
                        value = ((ushort)(((value >> 1) 
                                        ^ 40961)));
                    }
                    else {
                        value = ((ushort)((value >> 1)));
                    }
                    temp = ((ushort)((temp >> 1)));
                }
                this.CrcTable[i] = value;
            }
        }
        
        /// <summary>
        /// The low byte of the register XOR the input byte selects a table entry, which is XORed
        /// with the register's high byte shifted down. From crc 0, a zero byte selects entry 0 and
        /// gives 0.
        /// </summary>
        public ushort CalculateCrc(byte b, ushort crc) {
            byte tableIndex = ((byte)((crc ^ b)));
            return ((ushort)((crc >> 8) 
                            ^ this.CrcTable[tableIndex]));
        }
        
        /// <summary>
        /// Folds the bytes in order from the given register value, so a running CRC can continue
        /// across chunks; an empty array returns crc unchanged.
        /// </summary>
        public ushort CalculateCrc(byte[] bytes, ushort crc) {
            return bytes.Aggregate(crc, (current, b) => this.CalculateCrc(b, current));
        }
        
        public ushort CalculateCrc(byte[] bytes) {
            return this.CalculateCrc(bytes, ((ushort)(0)));
        }
    }
}
