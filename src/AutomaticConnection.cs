/*
 * Searches for a responding device by sending an eight-byte read request with function code 0x04
 * and stepping through serial settings until a reply of the expected length arrives. For each
 * device ID, starting at 1, it tries 9600, 19200, 38400 and 57600 baud, each with parity None, Odd
 * and Even, and writes twice per combination. CRC_Calculation supplies the frame checksum, which
 * is recomputed whenever the ID changes. The port stays set to whatever settings answered, and the
 * result holds the found ID, or 9999 once IDs up to 247 have all gone unanswered.
 */
using System.IO.Ports;
using System.Threading;

namespace SoftstarterConfigurationSoftware
{
    class AutomaticConnection
    {
        /// <summary>
        /// bw gets one progress report per exhausted ID, so it must allow progress reporting. The
        /// reply bytes are read out of the port before returning.
        /// </summary>
        public int[] automatic(SerialPort port, byte Register_MSB, byte Register_LSB, byte NumberOfRegisters_MSB, byte NumberOfRegisters_LSB, System.ComponentModel.BackgroundWorker bw)
        {

            int progress = 0;
            byte ID = 0x01;
            byte FC = 0x04;
            CRC_Calculation CRC = new CRC_Calculation();
            byte[] CRCvalue = CRC.CRCcalculation(ID, FC, Register_MSB, Register_LSB, NumberOfRegisters_MSB, NumberOfRegisters_LSB);
            byte[] SendValue = { ID, FC, Register_MSB, Register_LSB, NumberOfRegisters_MSB, NumberOfRegisters_LSB, CRCvalue[0], CRCvalue[1] };
            // Expected reply length is ID, function code, byte count, two bytes per register and
            // two CRC bytes. Only the low count byte is used, so one register gives 7 bytes and a
            // 57 ms wait.
            int ByteSentReceived = 5 + 2 * NumberOfRegisters_LSB    ;//zur Register wartezeit         // 0x01 0x04 0x08 0x00 0xFF 0x01 CRCLOW CRCHIGH
            int timeToRead = 50 + ByteSentReceived;
            port.BaudRate = 9600;
            port.Parity = Parity.None;
            port.DataBits = 8;
            port.StopBits = StopBits.One;
            int Counter = 0;
            int EndID = 0xF8;
            int[] arrayBaudrates = new int[] { 9600, 19200, 38400, 57600 };
            int BaudratesCounter = 1;

            while ((port.BytesToRead != ByteSentReceived && SendValue[0] != EndID))
            {
                port.DiscardOutBuffer();
                port.DiscardInBuffer();
                port.Write(SendValue, 0, 8);
                Thread.Sleep(timeToRead);
                Counter++;
                // A reply to this attempt ends the search before the next setting is tried.
                if (port.BytesToRead == ByteSentReceived)
                {
                    break;
                }
                // Counter reaches 2, 4 and 6 after two writes at each parity. This switches None
                // to Odd, Odd to Even, and then moves to the next baud rate with parity None
                // again.
                switch (Counter)
                {
                    case 2:
                        port.Parity = Parity.Odd;
                        Thread.Sleep(250);
                        break;
                    case 4:
                        port.Parity = Parity.Even;
                        Thread.Sleep(250);
                        break;
                    case 6:
                        // After 57600 the ID advances and BaudratesCounter resets, so the next
                        // step restarts at 9600. Each ID therefore gets 24 writes.
                        if (port.BaudRate == arrayBaudrates[3])
                        {
                            SendValue[0] = (byte)(SendValue[0] + 1);
                            CRCvalue = CRC.CRCcalculation(SendValue[0], FC, Register_MSB, Register_LSB, NumberOfRegisters_MSB, NumberOfRegisters_LSB);
                            SendValue[6] = CRCvalue[0];
                            SendValue[7] = CRCvalue[1];
                            BaudratesCounter = 0;
                            progress++;
                            bw.ReportProgress(progress);
                        }
                        port.BaudRate = arrayBaudrates[BaudratesCounter];
                        Thread.Sleep(250);
                        BaudratesCounter++;
                        port.Parity = Parity.None;
                        Thread.Sleep(250);
                        Counter = 0;
                        break;
                }

            }

            int[] Datainfo;
            if (SendValue[0] == EndID)
            {
                return new int[] { 9999 };
            }
            else
            {
                Datainfo = new int[ByteSentReceived];

                for (int i = 0; i < ByteSentReceived; i++)
                {
                    Datainfo[i] = port.ReadByte();
                }
                //Überprüfung ob die ID übereinstimmt
                if (Datainfo[0] != SendValue[0] || Datainfo[1] != FC)
                {
                    port.Parity = Parity.Even;
                    Thread.Sleep(250);
                }
                return new int[] { SendValue[0] };

            }

        }
    }
}
