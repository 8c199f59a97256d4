/*
 * Computes and verifies one-byte CRC-8 checksums over fixed regions of a memory image buffer. The
 * constructor builds a table of sixteen regions, each with an inclusive start and end address and
 * the address where its checksum byte lives. BuildAllChecksums writes every region's checksum into
 * the buffer. CheckAllChecksums compares them, leaving out the region whose checksum sits at 511,
 * and CheckProductionDataChecksum tests one region alone. No region covers another region's
 * checksum byte, so the order of building does not change the result.
 */
using System;
using Quint4Configurator.Model;

namespace Quint4Configurator.Tools
{
    // Checksum calculation, original algorithm, keep it as it is !!
    public class ChecksumCrc
    {
        /// <summary>
        /// Holds sixteen entries, and the buffer must reach index 511, the highest checksum
        /// address, for all of them to apply.
        /// </summary>
        ChecksumEntry[] checksumArray = new ChecksumEntry[16];

        public ChecksumCrc()
        {
            ChecksumEntry sword0 = new ChecksumEntry();
            ChecksumEntry sword1 = new ChecksumEntry();
            ChecksumEntry sword2 = new ChecksumEntry();
            ChecksumEntry sword3 = new ChecksumEntry();
            ChecksumEntry sword4 = new ChecksumEntry();
            ChecksumEntry sword5 = new ChecksumEntry();
            ChecksumEntry sword6 = new ChecksumEntry();
            ChecksumEntry sword7 = new ChecksumEntry();
            ChecksumEntry sword8 = new ChecksumEntry();
            ChecksumEntry sword9 = new ChecksumEntry();
            ChecksumEntry sword10 = new ChecksumEntry();
            ChecksumEntry sword11 = new ChecksumEntry();
            ChecksumEntry sword12 = new ChecksumEntry();
            ChecksumEntry sword13 = new ChecksumEntry();
            ChecksumEntry sword14 = new ChecksumEntry();
            ChecksumEntry sword15 = new ChecksumEntry();

            // Regions are ordered by address, and bytes 363 and 396 to 447 belong to no region.
            this.checksumArray[0] = sword0;
            sword0.adress = 263;
            sword0.startadr = 256;
            sword0.endadr = 262;
            this.checksumArray[1] = sword1;
            sword1.adress = 267;
            sword1.startadr = 264;
            sword1.endadr = 266;
            this.checksumArray[2] = sword2;
            sword2.adress = 276;
            sword2.startadr = 268;
            sword2.endadr = 275;
            this.checksumArray[3] = sword3;
            sword3.adress = 288;
            sword3.startadr = 277;
            sword3.endadr = 287;
            this.checksumArray[4] = sword4;
            sword4.adress = 300;
            sword4.startadr = 289;
            sword4.endadr = 299;
            this.checksumArray[5] = sword5;
            sword5.adress = 312;
            sword5.startadr = 301;
            sword5.endadr = 311;
            this.checksumArray[6] = sword6;
            sword6.adress = 318;
            sword6.startadr = 313;
            sword6.endadr = 317;
            this.checksumArray[7] = sword7;
            sword7.adress = 323;
            sword7.startadr = 319;
            sword7.endadr = 322;
            this.checksumArray[8] = sword8;
            sword8.adress = 339;
            sword8.startadr = 324;
            sword8.endadr = 338;
            this.checksumArray[9] = sword9;
            sword9.adress = 341;
            sword9.startadr = 340;
            // Start equals end here, so this checksum covers only the single byte at 340.
            sword9.endadr = 340;
            this.checksumArray[10] = sword10;
            sword10.adress = 346;
            sword10.startadr = 342;
            sword10.endadr = 345;
            this.checksumArray[11] = sword11;
            sword11.adress = 357;
            sword11.startadr = 347;
            sword11.endadr = 356;
            this.checksumArray[12] = sword12;
            sword12.adress = 362;
            sword12.startadr = 358;
            sword12.endadr = 361;
            this.checksumArray[13] = sword13;
            sword13.adress = 371;
            sword13.startadr = 364;
            sword13.endadr = 370;
            this.checksumArray[14] = sword14;
            sword14.adress = 395;
            sword14.startadr = 372;
            sword14.endadr = 394;
            this.checksumArray[15] = sword15;
            // Largest region, 448 to 510, with its checksum in the last byte, 511.
            sword15.adress = 511;
            sword15.startadr = 448;
            sword15.endadr = 510;
        }


        public void BuildAllChecksums(byte[] buffer)
        {
            foreach (ChecksumEntry entry in this.checksumArray)
            {
                byte calculatedChecksum = CalculateChecksum(entry, buffer);
                // Writes the checksum in place. A buffer too short for an entry throws, because
                // this method has no catch.
                buffer[entry.adress] = calculatedChecksum;
            }
        }

        public bool CheckAllChecksums(byte[] buffer)
        {
            try
            {
                foreach (ChecksumEntry entry in this.checksumArray)
                {
                    // The region ending at 511 is built but not verified here.
                    if (entry.adress == 511)
                        continue;
                    var buildedCrc = this.CalculateChecksum(entry, buffer);
                    if (buildedCrc != buffer[entry.adress])
                        return false;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a short or null buffer, counts as a failed check.
                return false;
            }

            return true;
        }

        public bool CheckProductionDataChecksum(byte[] buffer)
        {
            // Entry 8 covers bytes 324 to 338, with its checksum at 339.
            var buildedCrc = this.CalculateChecksum(this.checksumArray[8], buffer);
            return buildedCrc == buffer[this.checksumArray[8].adress];
        }

        private byte CalculateChecksum(ChecksumEntry checksumEntry, byte[] buffer)
        {
            // Uses seed 0xFF and no final XOR, and feeds each byte from start to end inclusive in
            // order.
            byte crc = 0xFF;
            var data = (byte)0;
            for (var adress = checksumEntry.startadr; adress <= checksumEntry.endadr; adress++)
            {
                data = buffer[adress];
                this.CRC_vCrc8(ref crc, data);
            }

            return crc;
        }

        /// <summary>
        /// Bitwise CRC-8 step with polynomial 0x07, most significant bit first. Example: crc 0xFF
        /// and data 0xFE give 0x01, which shifts to 0x80 after seven steps and becomes 0x00 ^ 0x07
        /// = 0x07 on the eighth. Data 0xFF gives 0x00, which stays 0.
        /// </summary>
        private void CRC_vCrc8(ref byte pu8Crc, byte u8Data)
        {
            pu8Crc = (byte)(pu8Crc ^ u8Data);
            for (uint _ = 0; _ < 8; _++)
            {
                if ((byte)(pu8Crc & 0x80) != 0)
                {
                    pu8Crc = (byte)(pu8Crc << 1);
                    pu8Crc = (byte)(pu8Crc ^ 0x7);
                }
                else
                {
                    pu8Crc = (byte)(pu8Crc << 1);
                }
            }
        }
    }
}
