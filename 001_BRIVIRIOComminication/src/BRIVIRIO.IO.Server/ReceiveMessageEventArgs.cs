/*
 * Carries one received frame and the remote endpoint it came from, as raised by
 * ConnectToClientSocket.DataReceived.
 */
using System;
using System.Net;

namespace BRIVIRIO.IO.Server
{
    public class ReceiveMessageEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public IPEndPoint EndPoint { get; private set; }

        public ReceiveMessageEventArgs(string message, IPEndPoint endPoint)
        {
            Message = message;
            EndPoint = endPoint;
        }
    }
}
