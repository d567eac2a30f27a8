/*
 * Computes the 16-bit CRC for the request frame. Starting from 0xFFFF, it XORs in each of the six
 * bytes and shifts it out bit by bit with the reflected polynomial 0xA001. The result is returned
 * low byte first, the order the frame sends it.
 */
using System;

namespace SoftstarterConfigurationSoftware
{
    class CRC_Calculation
    {
        public byte[] CRCcalculation(byte Byte_1, byte Byte_2, byte Byte_3, byte Byte_4, byte Byte_5, byte Byte_6)
        {
            int i = 0;
            int CRCcounter = 0;
            int crc = 0xFFFF;
            
            int[] CRCbytes = new int[6] { Byte_1, Byte_2, Byte_3, Byte_4, Byte_5, Byte_6 };


            while (CRCcounter < 6)
            {
                crc = (crc ^ CRCbytes[CRCcounter]);

                for (i = 0; i < 8; i++)
                {
                    if (((crc & 0x0001) == 1))
                    {
                        crc = ((crc >> 1) ^ 0xA001);
                    }
                    else
                    {
                        crc = (crc >> 1);
                    }
                }
                CRCcounter++;
            }


            byte CRCLOW = (byte)(crc & 0x00FF);
            int CRCHIGHT = (crc & 0xFF00);
            // Eight single shifts move the high byte down, so 0x1234 gives CRCHIGH 0x12 and CRCLOW
            // 0x34.
            for (i = 0; i < 8; i++)
            {
                CRCHIGHT = CRCHIGHT >> 1;
            }
            byte CRCHIGH = Convert.ToByte(CRCHIGHT);
            return new byte[2] { CRCLOW, CRCHIGH };
        }
    }
}
