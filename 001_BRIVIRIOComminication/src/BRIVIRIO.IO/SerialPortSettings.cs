/*
 * Read-only set of serial line parameters; every constructor argument is optional, so new
 * SerialPortSettings() gives 9600 baud, 8 data bits, no parity and one stop bit.
 */
using System.IO.Ports;

namespace BRIVIRIO.IO
{
    public class SerialPortSettings
    {
        public int BaudRate { get; private set; }
        public int DataBits { get; private set; }
        public Parity Parity { get; private set; }
        public StopBits StopBits { get; private set; }

        public SerialPortSettings(int baudrate = 9600, int dataBits = 8, Parity parity = Parity.None, StopBits stopbits = StopBits.One)
        {
            BaudRate = baudrate;
            DataBits = dataBits;
            Parity = parity;
            StopBits = stopbits;
        }
    }
}
