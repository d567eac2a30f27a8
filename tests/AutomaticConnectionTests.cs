using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using Xunit;

namespace SoftstarterConfigurationSoftware.Tests
{
    public class AutomaticConnectionTests
    {
        /// <summary>
        /// Address 2 is found after address 1 is given up, hence one report.
        /// </summary>
        [Theory]
        [InlineData(2, 19200, 0, 1)]
        // A soft starter slower than the wait for a reply: its answer to the first attempt comes
        // in during the second one.
        [InlineData(1, 9600, 80, 0)]
        public void automatic_finds_the_soft_starter_at_its_address_and_baud_rate(int address, int baudRate, int responseTime, int addressesPassed)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string standIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SoftStarterStandIn.exe");
            var info = new ProcessStartInfo("mono", "\"" + standIn + "\" COM3 " + address + " " + baudRate + " " + responseTime)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process softStarter = Process.Start(info))
            {
                try
                {
                    softStarter.StandardOutput.ReadLine();
                    var port = new SerialPort(Path.Combine(folder, "COM3"));
                    port.Open();
                    var worker = new BackgroundWorker { WorkerReportsProgress = true };
                    int reports = 0;
                    // Each report is an address given up; one too many means the soft starter was missed.
                    worker.ProgressChanged += (sender, e) => Assert.True(++reports <= addressesPassed);

                    int[] result = new AutomaticConnection().automatic(port, 0x08, 0x00, 0x00, 0x01, worker);

                    Assert.Equal(new[] { address }, result);
                    Assert.Equal(baudRate, port.BaudRate);
                    Assert.Equal(Parity.None, port.Parity);
                    port.Close();
                    Assert.Equal(addressesPassed, reports);
                }
                finally
                {
                    softStarter.Kill();
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
