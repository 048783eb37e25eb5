/*
 * Serves one accepted TCP client. Received text goes into a MessageBuffer that cuts it into
 * "@"…"\r\n" frames. Each frame raises DataReceived and is passed to the shared
 * ReceiveMessageProcess, and any reply is sent back as Shift-JIS. Receiving and processing
 * alternate: ReadCallback either rearms the receive or hands the queued frames to
 * RunProcessToReceiveMessage, and the next receive is armed only when pendingSends falls back to
 * zero. SetSocket must be called before BeginReceive, and a one-second timer closes the socket
 * once AutoDisconnectSecond has passed since the last accept or receive.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Timer = System.Timers.Timer;

namespace BRIVIRIO.IO.Server
{
    internal class ConnectToClientSocket
    {
        /// <summary>
        /// Seconds of idle time allowed before the timer closes the socket; a negative value, the
        /// default, turns auto-disconnect off.
        /// </summary>
        public int AutoDisconnectSecond { get; set; } = -1;
        public event EventHandler<ReceiveMessageEventArgs> DataReceived;
        public event EventHandler<ReceiveMessageEventArgs> DataSended;
        private Timer Timer { get; set; }
        /// <summary>
        /// One buffer per connection, so a frame split across several receives is joined here
        /// before it is queued.
        /// </summary>
        private MessageBuffer MessageBuffer { get; set; } = new MessageBuffer("@", "\r\n");
        /// <summary>
        /// Time of the accept or of the latest receive; AutoDisconnect measures idle time from it.
        /// </summary>
        private DateTime ActionTime { get; set; }
        private Socket EndPointSocket { get; set; }
        private ReceiveMessageProcess Process { get; set; }
        /// <summary>
        /// Counts the processing loop itself plus each BeginSend not yet completed; whichever
        /// decrement brings it to zero arms the next receive, so receiving resumes only after the
        /// loop and its sends have finished.
        /// </summary>
        private int pendingSends;

        public ConnectToClientSocket(ReceiveMessageProcess process)
        {
            Process = process;
            // The timer starts here, before SetSocket is called; until then AutoDisconnect returns
            // early because no socket is set.
            Initialize();
        }

        /// <summary>
        /// Starts the first asynchronous receive; state must be a ServerSocketStateObject, because
        /// ReadCallback casts it to one.
        /// </summary>
        public void BeginReceive(byte[] buffer, int offset, int size, SocketFlags socketFlags, object state)
        {
            EndPointSocket.BeginReceive(buffer, offset, size, socketFlags, new AsyncCallback(ReadCallback), state);
        }

        public void SetSocket(Socket endPointSocket, DateTime acceptStartTime)
        {
            EndPointSocket = endPointSocket;
            ActionTime = acceptStartTime;
        }

        /// <summary>
        /// True when no socket is set, or when the socket polls readable within 1000 microseconds
        /// (1 ms) yet has no bytes available, which for TCP means the peer has closed the
        /// connection.
        /// </summary>
        public bool IsDisconnected
        {
            get
            {
                if (EndPointSocket == null)
                {
                    return true;
                }

                if (EndPointSocket.Poll(1000, SelectMode.SelectRead) && (EndPointSocket.Available == 0))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void Initialize()
        {
            Timer = new Timer();
            Timer.Elapsed += new System.Timers.ElapsedEventHandler(AutoDisconnect);
            Timer.Interval = 1000;
            Timer.Start();
        }

        /// <summary>
        /// Runs on a timer thread once a second. Example: with AutoDisconnectSecond 30 and
        /// ActionTime T, the first tick after T+30 s closes the socket, allowing up to 3000 ms for
        /// disposal.
        /// </summary>
        private void AutoDisconnect(object sender, EventArgs e)
        {
            if (EndPointSocket == null)
            {
                return;
            }

            lock (EndPointSocket)
            {
                if (AutoDisconnectSecond < 0)
                {
                    return;
                }
                if (ActionTime.AddSeconds(AutoDisconnectSecond) < DateTime.Now)
                {
                    int timeOut = 3000;
                    DisposeSocket(timeOut);
                }
            }
        }

        /// <summary>
        /// Closes the socket and spins until it reports disposed, then clears the field and returns
        /// true. Returns false, leaving the field set, if that does not happen within timeOut
        /// milliseconds, and returns true at once when no socket is set.
        /// </summary>
        public bool DisposeSocket(int timeOut)
        {
            if (EndPointSocket == null)
            {
                return true;
            }
            DateTime startTime = DateTime.Now;
            EndPointSocket.Close();
            while ((DateTime.Now - startTime).TotalMilliseconds < timeOut)
            {
                if (EndPointSocket.IsDisposed())
                {
                    EndPointSocket = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Completion callback for every receive. ActionTime is refreshed first so the idle timer
        /// counts from this receive; when TryGetReceiveMessage returns false, the callback returns
        /// without rearming anything itself.
        /// </summary>
        private void ReadCallback(IAsyncResult asyncResult)
        {
            ActionTime = DateTime.Now;
            var state = (ServerSocketStateObject)asyncResult.AsyncState;
            var handler = state.ServerSocket;

            if (handler == null)
            {
                return;
            }

            try
            {
                var receiveMessage = string.Empty;
                if (!state.TryGetReceiveMessage(out receiveMessage, new Action<IAsyncResult>(ReadCallback), asyncResult))
                {
                    return;
                }
                MessageBuffer.Bufffering(receiveMessage);
                // Replaces the state's receive stream with an empty one before any further
                // receive.
                state.ReceiveDataStream = new System.IO.MemoryStream();
                // Nothing queued yet, for example "@AB" without "\r\n": receive more while the
                // partial text waits in MessageBuffer.
                if(!IsHasDataNeededRunProcess())
                {
                    handler.BeginReceive(state.Buffer, 0, ServerSocketStateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(ReadCallback), state);
                    return;
                }
                RunProcessToReceiveMessage(state);
            }
            catch (ObjectDisposedException)
            {
                System.Console.WriteLine("Socket_Disposed");
            }
            catch (System.IO.IOException)
            {
                System.Console.WriteLine("Socket_Disposed");
            }
            catch (SocketException e)
            {
                System.Console.Write(e.GetType().ToString());
            }
        }

        /// <summary>
        /// Completes one BeginSend. The receive is rearmed here only if this was the last
        /// outstanding operation and the loop has marked the sequence ended; otherwise the loop's
        /// own final decrement rearms it.
        /// </summary>
        private void WriteCallback(IAsyncResult asyncResult)
        {
            var state = (ServerSocketStateObject)asyncResult.AsyncState;
            var handler = state.ServerSocket;

            try
            {
                handler.EndSend(asyncResult);
                if (Interlocked.Decrement(ref pendingSends) == 0 && state.IsSendSequenceEnd)
                {
                    handler.BeginReceive(state.Buffer, 0, ServerSocketStateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(ReadCallback), state);
                }
            }
            catch (ObjectDisposedException)
            {
                System.Console.WriteLine("Socket_Disposed");
            }
            catch (System.IO.IOException)
            {
                System.Console.WriteLine("Socket_Disposed");
            }
            catch (SocketException e)
            {
                System.Console.WriteLine(e.GetType().ToString());
            }
        }

        /// <summary>
        /// Drains every queued frame: each one raises DataReceived and runs Process, and if Process
        /// reports a reply, an asynchronous send starts. Example: two frames that both get replies
        /// raise the counter to 1+1+1=3; the two send completions and the loop's own decrement
        /// bring it to 0, and whichever comes last calls BeginReceive.
        /// </summary>
        private void RunProcessToReceiveMessage(ServerSocketStateObject state)
        {
            Socket handler = state.ServerSocket;
            IPEndPoint endPoint = (IPEndPoint)handler.RemoteEndPoint;
            state.IsSendSequenceEnd = false;
            // Taken before any send starts, so an early WriteCallback cannot reach zero and rearm
            // the receive while frames remain.
            Interlocked.Increment(ref pendingSends);

            while(0 < MessageBuffer.Count)
            {
                string message = MessageBuffer.Read();

                RaiseDataReceived(message, endPoint);

                Process.Run(message);

                if (Process.IsSendMessage)
                {
                    string sendMessage = Process.SendMessage;
                    // The reply is sent as Shift-JIS bytes with no terminator added here.
                    byte[] buffer = Encoding.GetEncoding("shift-jis").GetBytes(sendMessage);

                    // Marks the last reply of this batch so that its WriteCallback may rearm the
                    // receive.
                    if(MessageBuffer.Count == 0)
                    {
                        state.IsSendSequenceEnd = true;
                    }

                    Interlocked.Increment(ref pendingSends);
                    handler.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(WriteCallback), state);
                    continue;
                }
            }

            // Set again after the loop to cover batches whose last frame produced no reply.
            state.IsSendSequenceEnd = true;
            if (Interlocked.Decrement(ref pendingSends) == 0)
            {
                handler.BeginReceive(state.Buffer, 0, ServerSocketStateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(ReadCallback), state);
            }
        }

        private bool IsHasDataNeededRunProcess()
        {
            return 1 <= MessageBuffer.Count;
        }

        private void RaiseDataReceived(string message, IPEndPoint endPoint)
        {
            if (DataReceived != null)
            {
                DataReceived(this, new ReceiveMessageEventArgs(message, endPoint));
            }
        }
    }
}
