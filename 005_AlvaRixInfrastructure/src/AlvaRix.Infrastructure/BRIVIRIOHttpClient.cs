/*
 * Sends an HTTP POST over a raw TCP socket to port 80 of a dotted IPv4 host taken from the request
 * URI, either synchronously (Post) or through socket callbacks (BeginPost). Both paths build a
 * state object holding two queued byte segments: the request line with headers, and the blank line
 * followed by the body. Post connects and sends the queue in order, then closes the socket.
 * BeginPost chains ConnectCallback, WriteCallback and ReadCallback, and blocks on the shared
 * ManualResetEvent until ConnectCallback has queued the sends or failed.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AlvaRix.Infrastructure
{
    internal class BRIVIRIOHttpClient
    {
        /// <summary>
        /// Shared by every BeginPost call on this instance; it is reset at the start of each call
        /// and set by ConnectCallback.
        /// </summary>
        private ManualResetEvent ManualResetEvent { get; set; } = new(false);

        /// <summary>
        /// Used for both request segments, so header and body bytes share one encoding.
        /// </summary>
        private Encoding Encoding { get; } = BRIVIRIOPropertyEncording.GetEncoding();

        public BRIVIRIOHttpClient()
        {

        }

        /// <summary>
        /// Returns once both segments are handed to Send; no response is read on this path.
        /// </summary>
        public void Post(string requestUri, HttpContent content, string dataString)
        {
            Socket socket = GetSocket();
            ClientSocketStateObject stateObject
                = GetClientSocketStateObject(socket, requestUri, content, dataString);


            Connect(stateObject, requestUri);
            SendSegments(stateObject);
            socket.Close();
        }
        public void BeginPost(string requestUri, HttpContent content, string dataString)
        {
            ManualResetEvent.Reset();
            Socket socket = GetSocket();
            ClientSocketStateObject stateObject
                = GetClientSocketStateObject(socket, requestUri, content, dataString);

            BeginConnect(stateObject, requestUri);
            // Released after the sends are started, not after they complete, so the receive may
            // still be pending on return.
            ManualResetEvent.WaitOne();
        }

        private void Connect(ClientSocketStateObject stateObject, string requestUri)
        {
            IPAddress ipAddress = new IPAddress
                    (requestUri.Replace("http://", "").Split('/').First().Split('.').Select(s => byte.Parse(s)).ToArray());
                stateObject.ClientSocket.Connect(ipAddress, 80);

        }
        private void BeginConnect(ClientSocketStateObject stateObject, string requestUri)
        {
            IPAddress ipAddress = new IPAddress
                    (requestUri.Replace("http://", "").Split('/').First().Split('.').Select(s => byte.Parse(s)).ToArray());
            stateObject.ClientSocket.BeginConnect(ipAddress, 80, new AsyncCallback(ConnectCallback), stateObject);
        }

        private void SendSegments(ClientSocketStateObject stateObject)
        {
            // The count is taken before dequeuing, so the loop runs once per segment queued at
            // build time.
            int messageCount = stateObject.MessageQueue.Count();
            for(int i = 0; i <= messageCount-1; i++)
            {
                byte[] bytes = stateObject.MessageQueue.Dequeue();
                if (stateObject.ClientSocket.Send(bytes) == -1)
                {
                    stateObject.ClientSocket.Send(bytes);
                }
            }
        }

        /// <summary>
        /// A failed connect closes the socket and still sets the event, so BeginPost does not wait
        /// forever.
        /// </summary>
        private void ConnectCallback(IAsyncResult asyncResult)
        {
            ClientSocketStateObject stateObject = (ClientSocketStateObject)asyncResult.AsyncState;
            Socket socket = stateObject.ClientSocket;
            try
            {
                socket.EndConnect(asyncResult);
            }
            catch (SocketException)
            {
                socket.Close();
                ManualResetEvent.Set();
                return;
            }

            int messageCount = stateObject.MessageQueue.Count();
            for (int i = 0; i <= messageCount - 1; i++)
            {
                byte[] bytes = stateObject.MessageQueue.Dequeue();
                // Each segment gets its own BeginSend, and WriteCallback runs once per segment.
                socket.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, WriteCallback, stateObject);
            }
            ManualResetEvent.Set();
        }
        private void WriteCallback(IAsyncResult asyncResult)
        {
            ClientSocketStateObject stateObject = (ClientSocketStateObject)asyncResult.AsyncState;
            Socket socket = stateObject.ClientSocket;
            socket.EndSend(asyncResult);
            // The receive starts only after the state object reports that the last queued send has
            // finished.
            stateObject.DecrementCount();
            if (stateObject.IsSendSequenceEnd)
            {
                socket.BeginReceive(stateObject.Buffer, 0, ClientSocketStateObject.BUFFER_SIZE, SocketFlags.None, ReadCallback, stateObject);
            }
        }

        /// <summary>
        /// TryGetReceiveMessage gets this callback and the async result; the socket is closed here
        /// only when IsSendSequenceEnd holds afterwards. Socket errors and use of a disposed socket
        /// end the callback quietly.
        /// </summary>
        private void ReadCallback(IAsyncResult asyncResult)
        {
            try
            {
                ClientSocketStateObject stateObject = (ClientSocketStateObject)asyncResult.AsyncState;
                Socket socket = stateObject.ClientSocket;
                string str = string.Empty;
                stateObject.TryGetReceiveMessage(out str, ReadCallback, asyncResult);
                if (stateObject.IsSendSequenceEnd)
                {
                    socket.Close();
                    return;
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
        /// <summary>
        /// Queue order matters: the header segment must go out before the body segment.
        /// </summary>
        private ClientSocketStateObject GetClientSocketStateObject(Socket client, string requestUri, HttpContent content, string dataString)
        {
            var messageQueue = new Queue<byte[]>();
            byte[] firstSegmentMessage = GetFirstSegmentMessage(requestUri, content, dataString);
            byte[] secondSegmentMessage = GetSecondSegmentMessage(dataString);
            messageQueue.Enqueue(firstSegmentMessage);
            messageQueue.Enqueue(secondSegmentMessage);
                
            var stateObject = new ClientSocketStateObject(client, messageQueue);
            return stateObject;
        }
        private byte[] GetFirstSegmentMessage(string requestUri, HttpContent content, string dataString)
        {
            string hostname = GetHostName(requestUri);
            string shortPath = requestUri.Replace("http://", "").Replace(hostname,"");
            string text1 = string.Join(" ", new string[]
            {
                "POST",
                shortPath,
                "HTTP/1.1"
            });
            List<string> headers = GetHeaderColumns(hostname, content, dataString);
            string requestText = text1 + "\r\n" + string.Join("\r\n", headers.ToArray()) + "\r\n";
            return Encoding.GetBytes(requestText);
        }
        private byte[] GetSecondSegmentMessage(string dataString)
        {
            // The leading CRLF is the empty line that separates the headers from the body.
            return Encoding.GetBytes("\r\n" + dataString);
        }
        /// <summary>
        /// Host comes first, then the content's own headers, and Content-Length last.
        /// </summary>
        private List<string> GetHeaderColumns(string hostname, HttpContent content, string dataString)
        {
            List<string> headers = new List<string>();
            headers.Add(GetHostHeader(hostname));
            AddHeadersFromHttpContent(ref headers, content);
            headers.Add(GetContentLengthHeader(dataString));
            return headers;
        }
        private void AddHeadersFromHttpContent(ref List<string> headers, HttpContent content)
        {
            foreach(var keyValues in content.Headers)
            {
                // A header with several values is written as one line, with the values joined by
                // single spaces.
                string text = keyValues.Key + ": " + string.Join(" ", keyValues.Value.ToArray());
                headers.Add(text);
            }
        }
        private string GetHostHeader(string hostname)
        {
            return 
                "Host: " + hostname;
        }
        private string GetContentLengthHeader(string dataString)
        {
            int contentLength = GetContectLength(dataString);
            return "Content-Length: " + contentLength.ToString() ;
        }
        private int GetContectLength(string dataString)
        {
            // The length is measured on the same "\r\n" plus data string that
            // GetSecondSegmentMessage encodes.
            return BRIVIRIOPropertyEncording.GetBytesLength("\r\n" + dataString);
        }
        private string GetHostName(string requestUri)
        {
            return requestUri.Replace("http://", "").Split('/').First() ;
        }

        /// <summary>
        /// Only IPv4 stream sockets are created, which matches the four-byte address built in
        /// Connect.
        /// </summary>
        private Socket GetSocket()
        {
            return new Socket(
                AddressFamily.InterNetwork,
                SocketType.Stream,
                ProtocolType.Tcp
                );
        }
    }
}
