/*
 * Turns the system's serial port names into sorted port numbers by reading the digits after the
 * first three characters of four- or five-character names such as COM3 or COM12.
 */
using System.IO.Ports;

namespace SoftstarterConfigurationSoftware
{
    class Comport
    {
        /// <summary>
        /// size must be at least the number of ports found; unfilled slots stay 0, sort to the
        /// front and are dropped. The returned array has length size+1, with element 0 set to the
        /// count minus one (left 0 when none) and the numbers starting at element 1; for example,
        /// COM10 and COM3 with size 3 give [1,3,10,0].
        /// </summary>
        public int[] GetComportNames(int size)
        {
            string[] comport = SerialPort.GetPortNames();
            int[] comportarray = new int[size + 1];
            int[] tempcomportarray = new int[size];

            int counter = 0;
            int i = 0;
            foreach (string s in comport)
            {
                if (s.Length == 4)
                {
                    tempcomportarray[counter] = s[3] - '0';
                }
                else
                {
                    tempcomportarray[counter] = ((s[3] - '0') * 10) + (s[4] - '0');
                }
                counter++;
            }
            int j = 0;
            int i2 = 0;
            int temp = 0;

            for (j = 0; j < size - 1; j++)
            {
                for (i2 = size - 1; i2 > j; i2--)
                {
                    if (tempcomportarray[i2] < tempcomportarray[i2 - 1])
                    {
                        temp = tempcomportarray[i2];
                        tempcomportarray[i2] = tempcomportarray[i2 - 1];
                        tempcomportarray[i2 - 1] = temp;
                    }
                }

            }

            counter = 0;
            // Every sorted slot is scanned; zeros are skipped.
            for (counter = 0; counter < size; counter++)
            {
                if (tempcomportarray[counter] != 0)
                {
                    comportarray[i + 1] = tempcomportarray[counter];
                    comportarray[0] = i;
                    i++;
                }

            }

            return comportarray;
        }
      
    }
}
