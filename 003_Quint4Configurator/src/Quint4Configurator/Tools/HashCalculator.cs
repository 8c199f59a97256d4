/*
 * Produces a short hexadecimal CRC-16 of a string, computed over its raw UTF-16 bytes with a
 * table-driven reflected CRC using polynomial 0xA001 and a zero start value.
 */
using System;

namespace Quint4Configurator.Tools
{
    public class HashCalculator
    {
        public static string GenerateCheckSum(string input)
        {
            // The hex is lowercase and not padded beyond two digits, so 0x00AB prints "ab" and
            // 0x1234 prints "1234".
            return Crc16.ComputeChecksum(StringToBytes(input)).ToString("x2");
        }

        #region Helpers
        static private byte[] StringToBytes(string input)
        {
            // Copies two bytes per char in memory order, so on little-endian machines "A" becomes
            // 0x41 0x00.
            var bytes = new byte[input.Length * sizeof(char)];
            Buffer.BlockCopy(input.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        #endregion

        #region Nested Types
        public static class Crc16
        {
            const ushort polynomial = 0xA001;
            readonly static ushort[] table = new ushort[256];

            public static ushort ComputeChecksum(byte[] bytes)
            {
                ushort crc = 0;
                for (var i = 0; i < bytes.Length; ++i)
                {
                    byte index = (byte)(crc ^ bytes[i]);
                    // The low byte of crc XOR the input picks a table entry, which is XORed into
                    // crc shifted right by eight.
                    crc = (ushort)((crc >> 8) ^ table[index]);
                }
                return crc;
            }

            /// <summary>
            /// Runs once before first use and fills all 256 entries with the bit-by-bit result for
            /// each byte value.
            /// </summary>
            static Crc16()
            {
                ushort value;
                ushort temp;
                for (ushort i = 0; i < table.Length; ++i)
                {
                    value = 0;
                    temp = i;
                    for (byte j = 0; j < 8; ++j)
                    {
                        if (((value ^ temp) & 0x0001) != 0)
                        {
                            value = (ushort)((value >> 1) ^ polynomial);
                        }
                        else
                        {
                            value >>= 1;
                        }
                        temp >>= 1;
                    }
                    table[i] = value;
                }
            }
        }
        #endregion
    }
}
