/*
 * Checks CRC_Calculation on two read-input-register requests that differ only in slave address,
 * expecting the two CRC bytes in Modbus order, low byte first.
 */
using Xunit;

namespace SoftstarterConfigurationSoftware.Tests
{
    public class CRC_CalculationTests
    {
        [Theory]
        [InlineData(0x01, 0x04, 0x00, 0x00, 0x00, 0x01, 0x31, 0xCA)]
        [InlineData(0x02, 0x04, 0x00, 0x00, 0x00, 0x01, 0x31, 0xF9)]
        public void CRCcalculation_gives_the_Modbus_CRC_low_byte_first(int b1, int b2, int b3, int b4, int b5, int b6, int low, int high)
        {
            byte[] crc = new CRC_Calculation().CRCcalculation((byte)b1, (byte)b2, (byte)b3, (byte)b4, (byte)b5, (byte)b6);

            Assert.Equal(new byte[] { (byte)low, (byte)high }, crc);
        }
    }
}
