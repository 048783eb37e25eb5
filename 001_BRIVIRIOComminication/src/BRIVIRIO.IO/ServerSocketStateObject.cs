/*
 * Carries a socket, a 1024-byte receive buffer and an accumulating memory stream through
 * asynchronous receive callbacks. TryGetReceiveMessage completes the pending receive and appends
 * the bytes to the stream. If more data is already waiting, it starts another receive with the
 * supplied callback; otherwise it decodes everything gathered as UTF-8.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace BRIVIRIO.IO
{
    /// <summary>
    /// TCP通信中のSocketの情報を表します。
    /// </summary>
    public class ServerSocketStateObject
    {
        /// <summary>
        /// 一回の通信の情報量の上限(byte)
        /// </summary>
        public const int BUFFER_SIZE = 1024;

        /// <summary>
        /// データ通信を行うSocketを設定、取得します。
        /// </summary>
        public Socket ServerSocket { get; set; }
        /// <summary>
        /// データ通信のバッファを設定、取得します。
        /// </summary>
        public byte[] Buffer = new byte[1024];

        /// <summary>
        /// データ受信時のストリームを設定、取得します。
        /// </summary>
        public System.IO.MemoryStream ReceiveDataStream = new System.IO.MemoryStream();
        /// <summary>
        /// 送信パケットの送信が終了したかを設定、取得します。
        /// </summary>
        public bool IsSendSequenceEnd { get; set; } = false;

      
        public bool TryGetReceiveMessage(out string message,Action<IAsyncResult> readCallback, IAsyncResult asyncResult)
        {
            message = String.Empty;

            var readSize = ServerSocket.EndReceive(asyncResult);

            if (readSize <= 0)
            {
                // Zero bytes means the peer has closed the connection, and nothing is appended.
                return false;
            }

            var messageByte = new byte[readSize];
            Array.Copy(Buffer, messageByte, readSize);

            ReceiveDataStream.Write(Buffer, 0, readSize);

            // Completion is judged only by Available being zero at this moment. Returning false
            // here means the callback will pick up the next part later.
            if (ServerSocket.Available > 0)
            {
                ServerSocket.BeginReceive(Buffer, 0, ServerSocketStateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(readCallback), this);
                return false;
            }
            
            // The stream is never reset, so each decoded message includes every byte gathered
            // since this object was created.
            message = Encoding.UTF8.GetString(ReceiveDataStream.ToArray());
     
            return true;
        }
    }
}
