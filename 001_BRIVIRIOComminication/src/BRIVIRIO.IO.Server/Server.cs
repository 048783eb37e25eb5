/*
 * Listens for TCP connections on a chosen local address and port, creating one
 * ConnectToClientSocket per accepted client, all sharing one ReceiveMessageProcess. Start runs an
 * accept loop on a pool task: each pass arms BeginAccept and blocks on a ManualResetEvent that the
 * Accept callback sets, so one accept is outstanding at a time. Dispose cancels the loop, wakes
 * it, and closes the listener and then each client within one time budget. ChangePort disposes and
 * rebuilds the listener, and a network address change calls ChangePort with the current port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BRIVIRIO.IO.Server
{
    class Server
    {
        /// <summary>
        /// First IPv4 unicast address of the interface returned by NetworkInformationHelper, or an
        /// empty string when there is none.
        /// </summary>
        public string IPAddress
        {
            get
            {
                var connectingIpInterface = NetworkInformationHelper.GetConnectingIPInterfacePropertiesFirst();
                if (connectingIpInterface == null)
                {
                    return string.Empty;
                }
                if (connectingIpInterface.UnicastAddresses == null)
                {
                    return string.Empty;
                }
                if (!connectingIpInterface.UnicastAddresses.Select(s=> s.Address).Any(s => s.AddressFamily == AddressFamily.InterNetwork))
                {
                    return string.Empty;
                }
                return connectingIpInterface.UnicastAddresses.Select(s=>s.Address).First(s => s.AddressFamily == AddressFamily.InterNetwork).ToString();
            }
        }

        /// <summary>
        /// IPv4 mask of the first IPv4 unicast address on that interface; when there are unicast
        /// addresses but none is IPv4, First throws InvalidOperationException.
        /// </summary>
        public string SubnetMask
        {
            get
            {
                var connectingIpInterface = NetworkInformationHelper.GetConnectingIPInterfacePropertiesFirst();
                if (connectingIpInterface == null)
                {
                    return string.Empty;
                }
                if (connectingIpInterface.UnicastAddresses == null)
                {
                    return string.Empty;
                }
                return connectingIpInterface.UnicastAddresses.Where(s => s.Address != null).Where(s => s.Address.AddressFamily == AddressFamily.InterNetwork).First().IPv4Mask.ToString();
            }
        }


        /// <summary>
        /// -1 until an endpoint has been set.
        /// </summary>
        public int ListenerPortNumber
        {
            get
            {
                if (IPEndPoint == null)
                {
                    return -1;
                }
                return IPEndPoint.Port;
            }
        }

        /// <summary>
        /// Backlog passed to Listen; a change affects only listeners created afterwards by
        /// SetSocket.
        /// </summary>
        public int ConcurrentConnections { get; set; } = 8;
        /// <summary>
        /// Copied into each client connection when it is accepted, so a change does not reach
        /// clients already connected.
        /// </summary>
        public int AutoDisconnectSecond { get; set; } = -1;

        private IPEndPoint IPEndPoint { get; set; }
        private Socket Socket { get; set; }
        private List<ConnectToClientSocket> ConnectToClientSocketList { get; set; }
        private ReceiveMessageProcess Process { get; set; }
        /// <summary>
        /// Static, so every Server instance in the process shares this event; Accept and Dispose
        /// set it to release the accept loop.
        /// </summary>
        private static ManualResetEvent SocketEvent { get; set; } = new ManualResetEvent(false);
        private CancellationTokenSource CancellationTokenSource { get; set; }
        private CancellationToken CancellationToken { get; set; }
        private DateTime ActionTime { get; set; }

        /// <summary>
        /// Order matters: Initialize creates the client list and subscribes to address changes,
        /// SetIPEndPoint picks the address, and SetSocket binds and listens. Accepting begins only
        /// with Start.
        /// </summary>
        public Server(int port, ReceiveMessageProcess process)
        {
            Initialize();
            Process = process;
            SetIPEndPoint(port);
            SetSocket();
        }

        public void Start()
        {
            var uiThread = SynchronizationContext.Current != null ? System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext() : System.Threading.Tasks.TaskScheduler.Default;
            CancellationTokenSource = new CancellationTokenSource();
            CancellationToken = CancellationTokenSource.Token;
            try
            {
                // The token passed to Task.Run only prevents starting if it is already cancelled;
                // WaitSequence checks the token itself.
                System.Threading.Tasks.Task.Run(() => { WaitSequence(); }, CancellationToken);
            }
            catch (ObjectDisposedException)
            {
                System.Console.WriteLine("Socket_Disposed");
            }
            catch (Exception)
            {
                System.Console.WriteLine("");
            }
        }

        /// <summary>
        /// Budget example: with timeOut 3000 and 500 ms spent closing the listener, the first
        /// client gets 2500 ms. If the listener is not disposed in time, the method returns false
        /// with the clients untouched and the address-change handler still subscribed.
        /// </summary>
        public bool Dispose(int timeOut)
        {
            // Cancel comes before Set, so the woken loop sees cancellation and exits instead of
            // arming another accept.
            CancellationTokenSource.Cancel();
            SocketEvent.Set();
            DateTime startTime = DateTime.Now;
            if (!DisposeSocket(Socket, timeOut))
            {
                return false;
            }
            foreach (var item in ConnectToClientSocketList)
            {
                int remainTimeOut = timeOut - (int)(DateTime.Now - startTime).TotalMilliseconds;
                item.DisposeSocket(remainTimeOut);
            }
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged -= new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(NetwaorkAddressChanged);
            return true;
        }

        /// <summary>
        /// Resubscribes because Dispose removed the handler; returns false, leaving things as
        /// Dispose left them, when the listener cannot be closed within 3000 ms.
        /// </summary>
        public bool ChangePort(int port)
        {
            int timeOut = 3000;
            if (!Dispose(timeOut))
            {
                return false;
            }

            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(NetwaorkAddressChanged);
            SetIPEndPoint(port);
            SetSocket();
            Start();
            return true;
        }

        /// <summary>
        /// Uses the first IPv4 entry of the host's DNS addresses, otherwise the first entry of any
        /// family; an empty address list makes AddressList[0] throw. Example: an IPv6 entry
        /// followed by an IPv4 entry selects the IPv4 one.
        /// </summary>
        private void SetIPEndPoint(int port)
        {
            IPAddress selectedAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0];
            foreach (IPAddress hostaddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (hostaddress.AddressFamily == AddressFamily.InterNetwork)
                {
                    selectedAddress = hostaddress;
                    break;
                }
            }
            IPEndPoint = new IPEndPoint(selectedAddress, port);
        }

        private void Initialize()
        {
            CancellationTokenSource = new CancellationTokenSource();
            CancellationToken = CancellationTokenSource.Token;


            ConnectToClientSocketList = new List<ConnectToClientSocket>();
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += new System.Net.NetworkInformation.NetworkAddressChangedEventHandler(NetwaorkAddressChanged);
        }

        private void SetSocket()
        {
            var family = IPEndPoint.AddressFamily;
            Socket = new Socket(family, SocketType.Stream, ProtocolType.Tcp);
            Socket.Bind(IPEndPoint);
            Socket.Listen(ConcurrentConnections);
        }

        /// <summary>
        /// Same close-and-spin logic as ConnectToClientSocket.DisposeSocket; setting the parameter
        /// to null changes only the local copy, so the Socket property keeps its reference.
        /// </summary>
        public bool DisposeSocket(Socket socket, int timeOut)
        {
            DateTime startTime = DateTime.Now;
            if (socket == null)
            {
                return true;
            }

            socket?.Close();
            while ((DateTime.Now - startTime).TotalMilliseconds < timeOut)
            {
                if (socket.IsDisposed())
                {
                    socket = null;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reset comes before BeginAccept so a Set left over from the previous Accept cannot make
        /// WaitOne return at once. The second cancellation check avoids blocking after Dispose has
        /// already set the event. An exception, such as BeginAccept on a closed listener, ends the
        /// loop with a console message.
        /// </summary>
        private void WaitSequence()
        {
            try
            {
                while (!CancellationToken.IsCancellationRequested)
                {
                    SocketEvent.Reset();
                    ActionTime = DateTime.Now;
                    Socket.BeginAccept(new AsyncCallback(Accept), Socket);
                    if (CancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    SocketEvent.WaitOne();
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// The event is set first so the loop can arm the next accept while this client is being
        /// set up. Disconnected clients are pruned before the new one is added, and the first
        /// receive reads up to 1024 bytes into state.Buffer.
        /// </summary>
        private void Accept(IAsyncResult asyncResult)
        {
            try
            {
                SocketEvent.Set();
                Socket acceptSocket = (Socket)asyncResult.AsyncState;
                Socket endPointSocket = acceptSocket.EndAccept(asyncResult);
                ServerSocketStateObject state = new ServerSocketStateObject();
                state.ServerSocket = endPointSocket;
                ConnectToClientSocket connectObj = new ConnectToClientSocket(Process);
                connectObj.AutoDisconnectSecond = AutoDisconnectSecond;
                connectObj.SetSocket(endPointSocket, DateTime.Now);
                IfNeedDeleteConnectToClientSocket();
                ConnectToClientSocketList.Add(connectObj);
                connectObj.BeginReceive(state.Buffer, 0, 1024, SocketFlags.None, state);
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
                System.Console.WriteLine(e.Message);
            }
        }

        private void IfNeedDeleteConnectToClientSocket()
        {
            if (ConnectToClientSocketList == null)
            {
                return;
            }

            // Rebuilds the list instead of removing in place; each IsDisconnected call polls its
            // socket for up to 1 ms.
            ConnectToClientSocketList = ConnectToClientSocketList.Where(s => s != null).Where(s => !s.IsDisconnected).ToList();
        }

        /// <summary>
        /// Rebinds on the same port so the listener picks up the current local address.
        /// </summary>
        private void NetwaorkAddressChanged(object sender, EventArgs e)
        {
            if (IPEndPoint == null)
            {
                return;
            }
            ChangePort(IPEndPoint.Port);
        }
    }
}
