/*
 * Immutable pairing of a COM port number with serial line settings, built either from an existing
 * SerialPortSettings or from individual values; ToString produces the same
 * "[RS-232C],port,settings" text as RSConnection.
 */
using System.IO.Ports;

namespace BRIVIRIO.IO
{
    public class RSConnectionSettings
    {
        public int ComPort { get; private set; }

        public SerialPortSettings Settings { get; private set; }

        public RSConnectionSettings(int comPort, SerialPortSettings settings)
        {
            ComPort = comPort;
            Settings = settings;
        }

        public RSConnectionSettings(int comPort, int baudrate, int dataBits, Parity parity, StopBits stopbits)
        {
            ComPort = comPort;
            Settings = new SerialPortSettings(baudrate, dataBits, parity, stopbits);
        }

        public override string ToString()
        {
            return "[RS-232C]," + ComPort.ToString() + "," + Settings.ToString();
        }
    }
}
