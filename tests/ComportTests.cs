using System.Linq;
using Xunit;

namespace SoftstarterConfigurationSoftware.Tests
{
    public class ComportTests
    {
        [Fact]
        public void GetComportNames_gives_the_sorted_ports_after_one_less_than_their_count()
        {
            int[] comports = new Comport().GetComportNames(10);

            Assert.Equal(11, comports.Length);
            int[] ports = comports.Skip(1).Where(p => p != 0).ToArray();
            Assert.Equal(System.Math.Max(ports.Length - 1, 0), comports[0]);
            Assert.Equal(ports.OrderBy(p => p), ports);
        }
    }
}
