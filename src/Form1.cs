/*
 * Fills the window's texts, lists each port found by Comport as a "COMn" entry and picks the
 * first. A click opens the chosen port and runs AutomaticConnection.automatic on the background
 * worker, so the window keeps responding while it searches. The worker's progress reports move the
 * bar. When the worker completes, the form shows F1_ID5 if the first result is 9999, or otherwise
 * F1_ID4 filled with that result and the port's baud rate and parity as automatic left them.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using SoftstarterConfigurationSoftware.Language;

namespace SoftstarterConfigurationSoftware
{
    public partial class Form1 : Form
    {
        private SerialPort port;

        public Form1()
        {
            InitializeComponent();
            Text = English.F1_ID1;
            label1.Text = English.F1_ID2;
            button1.Text = English.F1_ID3;

            // Element 0 holds the count, the port numbers follow; zero entries are no port.
            int[] comports = new Comport().GetComportNames(10);
            for (int i = 1; i < comports.Length; i++)
            {
                if (comports[i] != 0)
                {
                    comboBox1.Items.Add("COM" + comports[i]);
                }
            }
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A port left open by an earlier run is closed first. The field is shared with DoWork
            // and RunWorkerCompleted, which both read it.
            port?.Close();
            port = new SerialPort(comboBox1.Text);
            port.Open();
            // The button stays off until RunWorkerCompleted, so a second click can't swap the port
            // or call RunWorkerAsync on a busy worker, which throws.
            button1.Enabled = false;
            progressBar1.Value = 0;
            label2.Text = "";
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // One input register at 0x0800.
            e.Result = new AutomaticConnection().automatic(port, 0x08, 0x00, 0x00, 0x01, backgroundWorker1);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value must lie between 0 and the bar's Maximum of 247, or setting it throws.
            progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int[] result = (int[])e.Result;
            if (result[0] == 9999)
            {
                label2.Text = English.F1_ID5;
            }
            else
            {
                label2.Text = string.Format(English.F1_ID4, result[0], port.BaudRate, port.Parity);
            }
            button1.Enabled = true;
        }
    }
}
