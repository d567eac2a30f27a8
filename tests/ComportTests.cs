/*
 * Sizes are built from the machine's real port count. The array must hold size plus one elements,
 * each port once and ascending after element 0, and element 0 must be one less than the count, or
 * 0 with no ports.
 */
using System.IO.Ports;
using System.Linq;
using Xunit;

namespace SoftstarterConfigurationSoftware.Tests
{
    public class ComportTests
    {
        [Theory]
        // The window's ten slots; just as many slots as ports; ten slots more than ports.
        [InlineData(10, 0)]
        [InlineData(0, 1)]
        [InlineData(10, 1)]
        public void GetComportNames_gives_the_sorted_ports_after_one_less_than_their_count(int slots, int slotsPerPort)
        {
            int portCount = SerialPort.GetPortNames().Length;
            // With 3 ports, (0, 1) asks for exactly 3 slots and (10, 1) asks for 13.
            int size = slots + slotsPerPort * portCount;
            int[] comports = new Comport().GetComportNames(size);

            Assert.Equal(size + 1, comports.Length);
            int[] ports = comports.Skip(1).Where(p => p != 0).ToArray();
            Assert.Equal(portCount, ports.Length);
            Assert.Equal(System.Math.Max(ports.Length - 1, 0), comports[0]);
            Assert.Equal(ports.OrderBy(p => p), ports);
        }
    }
}
