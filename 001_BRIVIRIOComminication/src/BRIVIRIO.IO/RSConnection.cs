/*
 * Sends text commands over a serial port named "COM" plus a number and can wait for a reply framed
 * by "@" and "\r\n". The settings are applied to the SerialPort in Open. SendMessage opens the
 * port on demand, writes the message with "\r\n" appended, and then either returns at once or
 * polls for a reply until a frame arrives or the time limit passes. Port number 0 means no port:
 * Open reports success without doing anything, while SendMessage returns a failed result.
 */
using System.IO.Ports;
using System;
using System.Text;

namespace BRIVIRIO.IO
{
    public class RSConnection
    {
        private int _ComPortNo { get; set; }
        private SerialPortSettings _Settings { get; set; }
        public SerialPort stSerialPort { get; private set; }

        public int ComPortNo
        {
            get { return _ComPortNo; }
            set { _ComPortNo = value; }
        }

        public SerialPortSettings Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }

        public RSConnection(int comPort, SerialPortSettings settings)
        {
            ComPortNo = comPort;
            Settings = settings;
            stSerialPort = new SerialPort();
        }

        /// <summary>
        /// Defaults: COM1, 9600 baud, 8 data bits, no parity, one stop bit.
        /// </summary>
        public RSConnection()
        {
            ComPortNo = 1;
            Settings = new SerialPortSettings(9600, 8, Parity.None, StopBits.One);
            stSerialPort = new SerialPort();
        }

        /// <summary>
        /// The port settings are applied on every call, even when the port is already open. Returns
        /// false on IO or access errors, for example when the port does not exist or another
        /// process holds it.
        /// </summary>
        public bool Open()
        {
            try
            {
                if (ComPortNo == 0)
                {
                    return true;
                }
                stSerialPort.PortName = "COM" + ComPortNo.ToString();
                SetSerialPort();
                if (stSerialPort.IsOpen == false)
                {
                    stSerialPort.Open();
                }
                return true;
            }
            catch (System.IO.IOException e)
            {
                System.Console.WriteLine("Open Error !!! " + e.Message);
                return false;
            }
            catch (System.UnauthorizedAccessException e)
            {
                System.Console.WriteLine("Open Error !!! " + e.Message);
                return false;
            }
        } //bool Open(void)

        /// <summary>
        /// Always returns true; IO errors are only logged.
        /// </summary>
        public bool Close()
        {
            try
            {
                if (stSerialPort.IsOpen == true)
                {
                    stSerialPort.Close();
                }
            }
            catch (System.IO.IOException e)
            {
                System.Console.WriteLine("Close Error !!! " + e.Message);
            }
            return true;
        } //bool Close(void)


        /// <summary>
        /// pTime is in seconds and serves as both the port's read/write timeout and the reply
        /// deadline. With pWaitFlag false, the result holds the sent message; otherwise
        /// WaitReceiveMessage decides. pChkFlag requires the reply to contain the message's first
        /// four characters.
        /// </summary>
        public MessageResult SendMessage(string message, bool pWaitFlag, int pTime, bool pChkFlag)
        {
            if (message == null)
            {
                throw new ArgumentNullException();
            }

            if (!IsValidComPort())
            {
                return MessageResult.CreateSendMessageResult(string.Empty, false);
            }

            // Example: pTime 5 gives timeouts of 5000 ms.
            stSerialPort.ReadTimeout = pTime * 1000;
            stSerialPort.WriteTimeout = pTime * 1000;


            try
            {
                if (!stSerialPort.IsOpen && !Open())
                {
                    return MessageResult.CreateSendMessageResult(string.Empty, false);
                }

                // Outgoing bytes use Encoding.Default, while replies are decoded as Shift-JIS.
                byte[] buffer = Encoding.Default.GetBytes(message + "\r\n");
                stSerialPort.Write(buffer, 0, buffer.Length);
                System.Console.WriteLine("SendMessage" + message + " Send !!!");

                if (pWaitFlag == false)
                {
                    return MessageResult.CreateSendMessageResult(message, false);
                }

                return WaitReceiveMessage(message, pWaitFlag, pTime, pChkFlag);
            }

            catch (System.IO.IOException e)
            {
                System.Console.WriteLine("SendMessage_Error!!" + e.Message);
                return MessageResult.CreateReceiveMessageResult(message, false);
            }
        }

        private MessageResult WaitReceiveMessage(string message, bool pWaitFlag, int pTime, bool pChkFlag)
        {
            string result = string.Empty;
            // The message must have at least four characters; a shorter one makes Substring throw.
            string modelNo = message.Substring(0, 4);

            Encoding encSj = Encoding.GetEncoding("shift-jis");
            Encoding encUn = Encoding.Unicode;

            DateTime edTime = DateTime.Now.AddSeconds(pTime);

            do
            {
                if (DateTime.Now > edTime)
                {
                    System.Console.WriteLine("TimeOut!!!!!!!!!!!!!!!!!!!");
                    Close();
                    return MessageResult.CreateReceiveMessageResult(result, false);
                }
                if (stSerialPort.BytesToRead != 0)
                {
                    int size = stSerialPort.BytesToRead;
                    byte[] resultByte = new byte[size];
                    stSerialPort.Read(resultByte, 0, size);
                    // Bytes are converted from Shift-JIS to UTF-16 and then read back as a UTF-16
                    // string.
                    byte[] sjstr = Encoding.Convert(encSj, encUn, resultByte);
                    result += encUn.GetString(sjstr);

                    if (result != "")
                    {
                        int stPos = result.IndexOf("@");
                        if (stPos >= 0)
                        {
                            int vLength = result.Substring(stPos).IndexOf("\r\n");
                            if (vLength > 0)
                            {
                                result = result.Substring(stPos, vLength); //先頭コードからの受信データを取得
                                if (pChkFlag == true)
                                {
                                    if (0 <= result.IndexOf(modelNo))
                                    {
                                        return MessageResult.CreateReceiveMessageResult(result, true);
                                    }
                                }
                                else
                                {
                                    return MessageResult.CreateReceiveMessageResult(result, true);
                                }
                            }
                        }
                    }
                }
            } while ((result.IndexOf("@") < 0) || (result.IndexOf("\r\n", result.IndexOf("@")) < 0));

            System.Console.WriteLine("@:" + result.IndexOf("@").ToString());
            System.Console.WriteLine("\r\n:" + result.IndexOf("\r\n").ToString());
            // Reports the marker positions as the text of a failed result.
            return MessageResult.CreateReceiveMessageResult("@:" + result.IndexOf("@").ToString() + "\r\n:" + result.IndexOf("\r\n").ToString(), false);

        }

        /// <summary>
        /// Copies only baud rate, data bits, parity and stop bits; other SerialPort properties are
        /// left as they are.
        /// </summary>
        private void SetSerialPort()
        {
            stSerialPort.BaudRate = Settings.BaudRate;
            stSerialPort.DataBits = Settings.DataBits;
            stSerialPort.Parity = Settings.Parity;
            stSerialPort.StopBits = Settings.StopBits;
        }

        private bool IsValidComPort()
        {
            if (ComPortNo == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Format is "[RS-232C],&lt;port&gt;," followed by Settings.ToString(); SerialPortSettings
        /// does not override ToString, so that last part is its type name.
        /// </summary>
        public override string ToString()
        {
            return "[RS-232C]," + ComPortNo.ToString() + "," + Settings.ToString();
        }
    }
}
