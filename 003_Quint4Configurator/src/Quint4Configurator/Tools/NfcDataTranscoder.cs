/*
 * Converts between a raw NFC memory image and bit-field entries, each with a byte address, byte
 * count, bit position and bit width. Decoding fills each entry's Value from the bytes. Encoding
 * packs all values into per-address words and writes them into the base-data entries.
 */
using Quint4Configurator.Model;

namespace Quint4Configurator.Tools
{
    public class NfcDataTranscoder
    {
        const int NumberOfBlocks = 128;
        const int BlockSize = 4;

        #region Public methods

        public void DecodeDataValues(byte[] dataSource, NfcDataEntry[] dataDestination)
        {
            for (int i = 0; i < dataDestination.Length; i++)
            {
                NfcDataEntry data = dataDestination[i];
                int value = DecodeValue(dataSource, data);
                data.Value = value;
            }
        }

        /// <summary>
        /// Reads the bytes little-endian, then shifts and masks. Example: bytes 0x34 0x12 with
        /// Bytes 2, BitPosition 4 and Bits 8 give 0x1234 &gt;&gt; 4 = 0x123, which masks to 0x23.
        /// </summary>
        private static int DecodeValue(byte[] dataSouce, NfcDataEntry dataDestination)
        {
            uint value = 0;
            if (dataDestination.Bytes >= 1)
                value = dataSouce[dataDestination.Address + 0];
            if (dataDestination.Bytes >= 2)
                value += (uint)dataSouce[dataDestination.Address + 1] * 256;
            if (dataDestination.Bytes >= 3)
                value += (uint)dataSouce[dataDestination.Address + 2] * 65536;
            if (dataDestination.Bytes >= 4)
                value += (uint)dataSouce[dataDestination.Address + 3] * 16777216;
            value >>= dataDestination.BitPosition;
            // Bits of 32 gives an all-ones mask. Bits of 0 does as well, because C# uses only the
            // low five bits of a uint shift count.
            uint mask = 0xFFFFFFFF >> (32 - dataDestination.Bits);
            value &= mask;

            return (int)value;
        }

        public void EncodeDataValues(NfcDataEntry[] data)
        {
            // Has 512 slots indexed by each entry's Address. The data must hold at least 182
            // entries for the reserved-bit resets below.
            int[] tempBlock = new int[NumberOfBlocks * BlockSize];

            // initialize reserved bits
            data[13].Value = 0;  // P6
            data[20].Value = 0;  // P7#4
            data[28].Value = 0;  // Q3.2
            data[37].Value = 0;  // Q3.5
            data[50].Value = 0;  // Q3.8
            data[58].Value = 0;  // Q4.1
            data[67].Value = 0;  // Q4.4
            data[80].Value = 0;  // Q5.1
            data[88].Value = 0;  // Q5.4
            data[97].Value = 0;  // Q6.1
            data[110].Value = 0;  // Q6.4
            data[117].Value = 0;  // Q7.8
            data[125].Value = 0;  // Q7.5
            data[181].Value = 0;  // Q2#8

            // Values are ORed without masking, so a value wider than its Bits spills into
            // neighbouring bits.
            foreach (NfcDataEntry dst in data)
            {
                int pos = dst.BitPosition;
                int shiftedValue = dst.Value << pos;
                tempBlock[dst.Address] |= shiftedValue;
            }


            // Runs only after all packing is done, so base entries receive the complete word
            // rather than a partial one.
            foreach (NfcDataEntry data_i in data)
            {
                if (data_i.BaseData)
                {
                    // encode one of the 4 addressable data blocks
                    data_i.Value = tempBlock[data_i.Address];
                }
            }
        }

        #endregion
    }
}
