// Stand-in for a soft starter on a serial line, for trying the program without the device.
// It answers Modbus RTU "read input registers" (0x04) requests on a pseudo-terminal whose slave
// is linked under the given port name, e.g. "mono SoftStarterStandIn.exe COM3 2 19200"; an optional
// fourth argument is its response time in milliseconds (none by default).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace SoftStarterStandIn
{
    static class SoftStarterStandIn
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string linkpath);

        const int O_RDWR = 2, O_NOCTTY = 0x100;
        // Linux speed_t codes of the baud rates the program tries.
        static readonly Dictionary<int, uint> SpeedCodes = new Dictionary<int, uint>
        {
            { 9600, 13 }, { 19200, 14 }, { 38400, 15 }, { 57600, 4097 }
        };
        static readonly ushort[] Registers = new ushort[0x10000];

        static void Main(string[] args)
        {
            string name = args[0];
            byte address = byte.Parse(args[1]);
            uint speed = SpeedCodes[int.Parse(args[2])];
            int responseTime = args.Length > 3 ? int.Parse(args[3]) : 0;

            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            string slave = Marshal.PtrToStringAnsi(ptsname(master));
            File.Delete(name);
            if (symlink(slave, name) != 0)
                throw new IOException("cannot link " + name + ": errno " + Marshal.GetLastWin32Error());
            Console.WriteLine(name + " -> " + slave);

            var received = new List<byte>();
            byte[] buffer = new byte[256];
            byte[] termios = new byte[256];
            while (true)
            {
                int count = read(master, buffer, (IntPtr)buffer.Length);
                if (count <= 0)
                {
                    // No one has the slave open yet, or it was closed.
                    Thread.Sleep(50);
                    continue;
                }
                for (int i = 0; i < count; i++)
                    received.Add(buffer[i]);
                while (received.Count >= 8)
                {
                    byte[] frame = received.GetRange(0, 8).ToArray();
                    ushort crc = Crc(frame, 6);
                    if (frame[6] != (byte)crc || frame[7] != (byte)(crc >> 8))
                    {
                        received.RemoveAt(0);
                        continue;
                    }
                    received.RemoveRange(0, 8);
                    tcgetattr(master, termios);
                    // Any function code but 0x04 is dropped silently here, while a Modbus slave
                    // that keeps to the standard answers an unknown function with an exception
                    // response.
                    if (frame[0] == address && frame[1] == 0x04 && cfgetospeed(termios) == speed)
                    {
                        byte[] reply = Reply(frame);
                        Thread.Sleep(responseTime);
                        if (reply != null)
                            write(master, reply, (IntPtr)reply.Length);
                    }
                }
            }
        }

        static byte[] Reply(byte[] request)
        {
            int start = request[2] << 8 | request[3];
            int number = request[4] << 8 | request[5];
            // A count of 0, a count above 125, or a range running past the last register gets no
            // reply at all here, where a standard Modbus slave sends back an exception response.
            if (number < 1 || number > 125 || start + number > Registers.Length)
                return null;
            byte[] reply = new byte[5 + 2 * number];
            reply[0] = request[0];
            reply[1] = 0x04;
            reply[2] = (byte)(2 * number);
            for (int i = 0; i < number; i++)
            {
                reply[3 + 2 * i] = (byte)(Registers[start + i] >> 8);
                reply[4 + 2 * i] = (byte)Registers[start + i];
            }
            ushort crc = Crc(reply, reply.Length - 2);
            reply[reply.Length - 2] = (byte)crc;
            reply[reply.Length - 1] = (byte)(crc >> 8);
            return reply;
        }

        static ushort Crc(byte[] data, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return (ushort)crc;
        }
    }
}
