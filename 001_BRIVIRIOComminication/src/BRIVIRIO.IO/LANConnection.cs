/*
 * Owns one TCP client and its stream for a single host and port, and runs a request-reply exchange
 * over them. SendMessage opens the connection lazily and writes the message followed by CRLF. It
 * then reads until a reply that starts with @ and ends with CRLF arrives, or until the deadline
 * passes. Any exception closes the connection; IO, socket and disposal errors become unsuccessful
 * results, and other errors are rethrown. Close sets both the client and the stream to null, so
 * the next Open reconnects. This is how a pooled instance recovers after a failure.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace BRIVIRIO.IO
{
    public class LANConnection
    {
        /// <summary>
        /// TCPClientのインスタンスを設定、取得します。
        /// </summary>
        private TcpClient TcpClient { get; set; }
        /// <summary>
        /// TCPClientのインスタンスが生成するNetworkStreamを設定、取得します。
        /// </summary>
        private NetworkStream stream { get; set; }

        /// <summary>
        /// ホスト名を設定、取得します。
        /// </summary>
        public string HostName { get; private set; } = "192.168.1.199";

        /// <summary>
        /// ポートナンバーを設定、取得します。
        /// </summary>
        public int PortNumber { get; private set; } = 1100;

        /// <summary>
        /// 引数で渡された情報を基に、LANConnectionのインスタンスを初期化します。
        /// </summary>
        /// <param name="hostName">IPアドレス</param>
        /// <param name="portNumber">ターゲットのポート</param>
        public LANConnection(string hostName = "192.168.1.199", int portNumber = 1100)
        {
            HostName = hostName;
            PortNumber = portNumber;
        }

        /// <summary>
        /// 接続を行います。成功した場合は、trueを返却します。
        /// </summary>
        /// <returns>Open成功の場合、true</returns>
        public bool Open()
        {
            try
            {
                // An existing client is reused without checking its state. A new one is made only
                // after Close has set it to null.
                if (TcpClient == null)
                {
                    // TryInitClient returns false when the host does not answer a ping. A refused
                    // TCP connection throws SocketException, which is not caught here and reaches
                    // SendMessage's handler.
                    if (!TryInitClient()) return false;


                    stream = TcpClient.GetStream();  // 通信用のストリームを取得します

                    if (stream.CanTimeout)
                    {
                        // WaitReceiveMessage replaces this initial read timeout with the per-call
                        // value before each reply is read.
                        stream.ReadTimeout = 655360000;

                    }
                }

                return true;
            }
            catch (System.IO.IOException ex)
            {
                System.Console.WriteLine("mTCPOpen " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 接続中のドライバを切断します
        /// </summary>
        /// <returns>切断が成功した場合、true</returns>
        public bool Close()
        {
            
            try
            {
                if (DisposeStream() == false) return false;
                if (DisposeClient() == false) return false;
            }
            catch (Exception ex)
            {
                // IO, socket and disposal errors are logged, and Close still returns true. Any
                // other exception is rethrown.
                if (ex is System.IO.IOException)
                {
                    System.Console.WriteLine("mCloseTCP Error !!! " + ex.Message);
                }
                else if (ex is System.Net.Sockets.SocketException)
                {
                    System.Console.WriteLine("mCloseTCP Error !!! " + ex.Message);
                }
                else if (ex is System.ObjectDisposedException)
                {
                    System.Console.WriteLine("mCloseTCP Error !!! " + ex.Message);
                }
                else
                {
                    throw;
                }
            }

            return true;
        }
      
        /// <summary>
        /// 指定したメッセージを送信し、返答有の場合は受信したメッセージを返します。
        /// </summary>
        /// <param name="message">送信メッセージ</param>
        /// <param name="pWaitFlag">送信メッセージに返答が必要かのフラグ</param>
        /// <param name="timeoutSecound">受信タイムアウト</param>
        /// <param name="pChkFlag">返答メッセージが送信メッセージと一致するかをチェックするフラグ</param>
        public MessageResult SendMessage(string message, bool pWaitFlag, int timeoutSecound, bool pChkFlag)
        {            
            try
            {
                if (!this.Open())
                {        
                    Console.WriteLine("Open_Error!!!");

                    // An unreachable host is reported as a failed send-type result, and nothing is
                    // written.
                    return MessageResult.CreateSendMessageResult(message, false, new LANConnectionSettings(this.HostName, this.PortNumber));
                }
                
                WriteMessage(message);
                Console.WriteLine("SendMessage!!! :" + message);

                // When no reply is wanted, success means only that the write returned.
                if (pWaitFlag == false)
                {
                    return MessageResult.CreateSendMessageResult(message, true, new LANConnectionSettings(this.HostName, this.PortNumber));
                }

                return WaitReceiveMessage(message, pWaitFlag, timeoutSecound, pChkFlag);
            }
            catch (System.Exception ex)
            {
                // Closing first, before the exception type is examined, means the next SendMessage
                // connects from scratch and does not reuse the failed stream.
                Close();

                if (ex is System.IO.IOException)
                {
                    Console.WriteLine("SendMessageTCP Error !!! " + ex.Message);
                    return MessageResult.CreateSendMessageResult(message, false, new LANConnectionSettings(this.HostName, this.PortNumber));
                }
                else if (ex is System.Net.Sockets.SocketException)
                {
                    Console.WriteLine("SendMessageTCP Error !!! " + ex.Message);
                    return MessageResult.CreateSendMessageResult(message, false, new LANConnectionSettings(this.HostName, this.PortNumber));
                }
                else if (ex is System.ObjectDisposedException)
                {
                    Console.WriteLine("SendMessageTCP Error !!! " + ex.Message);
                    return MessageResult.CreateSendMessageResult(message, false, new LANConnectionSettings(this.HostName, this.PortNumber));
                }
                else
                {
                    throw;
                }
            }
        }

        private bool TryInitClient()
        {
            // The ping must succeed before any TCP connect is tried, so a host that does not
            // answer pings is never connected, even if its port is open.
            if (!BRIVIRIO.IO.PingSearcher.SendPing(this.HostName)) return false;

            TcpClient = new TcpClient(HostName, PortNumber);
            return true;
        }

        private void WriteMessage(string message)
        {
            // If the stream cannot write, the message is not sent, and SendMessage still goes on
            // to wait for a reply.
            if (!stream.CanWrite) return;

            // The CRLF terminator is added here, not by callers. Encoding.Default depends on the
            // platform, so non-ASCII text can encode differently on different systems.
            byte[] sendBytes = Encoding.Default.GetBytes(message + "\r\n");

            this.stream.Write(sendBytes, 0, sendBytes.Length);  // 通信用のストリームに送信したいデータを渡します。
        }


        /// <summary>
        /// 指定したタイムアウト時間まで、データの受信ができない場合はFlaseを返します。
        /// </summary>
        private MessageResult WaitReceiveMessage(string message,bool pWaitFlag,int timeoutSecound,bool pChkFlag)
        {
            string recieveMassage = "";//受信したメッセージの初期化
            // A blocked Read waits at most this long and then throws IOException. SendMessage
            // turns that into an unsuccessful send-type result.
            stream.ReadTimeout = timeoutSecound*1000;

            DateTime now;
            DateTime timeout = DateTime.Now.AddSeconds(timeoutSecound);

            do
            {
                now = DateTime.Now;

                // The deadline is checked only between reads. When it has passed, any partial text
                // is returned in an unsuccessful receive-type result, and the connection is
                // closed.
                if (now > timeout)
                {
                    Console.WriteLine("TimeOut!!!!!!!!!!!!!!!!!!!");
                    Close();

                    return MessageResult.CreateReceiveMessageResult(recieveMassage, false, new LANConnectionSettings(this.HostName, this.PortNumber));
                }

                if (this.stream.CanRead)
                {
                    byte[] getByteArray = new byte[1024]; // 受信文字格納用
                    // 受信したデータは連続しているので一度取得しディコードして連結する

                    int readBytes = this.stream.Read(getByteArray, 0, getByteArray.Length);  // 受信用ストリームからデータを受信

                    // Data is accumulated across reads. When the peer has closed, Read returns 0
                    // at once, so the loop repeats until the deadline.
                    recieveMassage += Encoding.Default.GetString(getByteArray, 0, readBytes);

                    // Text before the first @ is discarded. For example, the buffer "xx@AB,1\r\n"
                    // gives startIndex 2, then endIndex 5 within "@AB,1\r\n", and the reply
                    // "@AB,1" without the CRLF.
                    int startIndex = recieveMassage.IndexOf("@");

                    if (startIndex >= 0)
                    {
                        var endIndex = recieveMassage.Substring(startIndex).IndexOf("\r\n");

                        // endIndex is counted from the @, which sits at position 0 of the
                        // substring, so a CRLF that is found gives at least 1. A value of -1 means
                        // the reply is incomplete, and reading continues.
                        if (endIndex > 0)
                        {                          
                            recieveMassage = recieveMassage.Substring(startIndex, endIndex);
                            break;
                        }
                    }

                    // 受信データに\rが無い場合は未受信あるので再度受信
                }
            }
            while (true);

            Console.WriteLine("ReceiveMessage!!! :" + recieveMassage);
            return MessageResult.CreateReceiveMessageResult(recieveMassage, true ,new LANConnectionSettings(this.HostName, this.PortNumber));
        }

        private bool DisposeStream()
        {
            if (stream != null)
            {
                stream.Close();
                // Setting the field to null lets Open notice that nothing is open and build a
                // fresh connection.
                stream = null;
            }
            return true;
        }
        private bool DisposeClient()
        {
            if (TcpClient != null)
            {
                TcpClient.Close();
                TcpClient = null;
            }
            return true;
        }

        public override string ToString()
        {
            // Uses the same layout as LANConnectionSettings.ToString, so
            // LANConnectionSettings.Parse can read it back.
            return $"[LAN],{ this.HostName},{PortNumber.ToString()}";
        }
    }
}
