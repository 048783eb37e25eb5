/*
 * Holds the socket, the queued request segments and the receive buffers for one asynchronous raw
 * HTTP post, and tracks how many segment sends are still outstanding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace AlvaRix.Infrastructure
{
    public class ClientSocketStateObject
    {
        public Socket ClientSocket { get; private set; }
        public bool IsSendSequenceEnd
        {
            get
            {
                return Count <= 0;
            }
        }
        public Queue<byte[]> MessageQueue { get; private set; }
        public int Count { get; private set; }

        public ClientSocketStateObject(Socket clientSocket, Queue<byte[]> messageQueue)
        {
            ClientSocket = clientSocket;
            MessageQueue = messageQueue;
            // Starts at the queue length, so the queue must be filled before construction;
            // IsSendSequenceEnd becomes true after that many DecrementCount calls.
            Count = messageQueue.Count;
        }
        public void DecrementCount()
        {
            Count -= 1;
        }

        public const int BUFFER_SIZE = 1024;

        public byte[] Buffer = new byte[BUFFER_SIZE];
        public MemoryStream ReceiveDataStream = new MemoryStream();
        public bool TryGetReceiveMessage(out string message,Action<IAsyncResult> readCallback,IAsyncResult asyncResult)
        {
            message = string.Empty;
            int recieveCount = ClientSocket.EndReceive(asyncResult);
            if(recieveCount <= 0 )
            {
                // Zero bytes means the peer closed the connection; nothing is stored and no
                // message is produced.
                return false;
            }
            byte[] buffer = new byte[recieveCount];
            Array.Copy(Buffer, buffer, recieveCount);
            ReceiveDataStream.Write(Buffer, 0, recieveCount);
            // While more bytes are waiting, another receive into the same buffer is started; the
            // text is decoded only when no bytes remain.
            if (ClientSocket.Available != 0)
            {
                ClientSocket.BeginReceive(Buffer, 0, ClientSocketStateObject.BUFFER_SIZE, SocketFlags.None, readCallback.Invoke, this);
                return false;
            }
            else
            {
                message = Encoding.UTF8.GetString(ReceiveDataStream.ToArray());
                return true;
            }
        }
    }
}
