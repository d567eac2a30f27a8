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
        [Fact]
        public void automatic_finds_the_soft_starter_at_its_address_and_baud_rate()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string standIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SoftStarterStandIn.exe");
            var info = new ProcessStartInfo("mono", "\"" + standIn + "\" COM3 2 19200")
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
                    worker.ProgressChanged += (sender, e) => reports++;

                    int[] result = new AutomaticConnection().automatic(port, 0x08, 0x00, 0x00, 0x01, worker);

                    Assert.Equal(new[] { 2 }, result);
                    Assert.Equal(19200, port.BaudRate);
                    port.Close();
                    Assert.Equal(1, reports);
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
