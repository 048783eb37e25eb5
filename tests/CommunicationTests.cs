/*
 * Tests the command-line connection, the retrying client and the address search against small
 * loopback servers on free ports. StartDevice passes each received line, with the number of the
 * connection it came on, to a function. A test can therefore act differently on the first
 * connection. A null answer drops that connection, which is how a failed send is caused.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using BRIVIRIO.IO;
using Xunit;

namespace AlvaRix.Tests;

public class CommunicationTests
{
    /// <summary>Answers each command line with the answer the function gives; a null answer closes the connection.</summary>
    internal static TcpListener StartDevice(Func<int, string, string> answer)
    {
        // Port 0 lets the system pick a free port, and PortOf reads it back.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(() =>
        {
            for (var connection = 0; ; connection++)
            {
                TcpClient client;
                // Stopping the listener makes AcceptTcpClient throw, which ends this loop.
                try { client = listener.AcceptTcpClient(); } catch (SocketException) { return; } catch (ObjectDisposedException) { return; }
                // The for variable is shared by every pass, so each task gets its own copy of the
                // connection number.
                var number = connection;
                Task.Run(() =>
                {
                    using (client)
                    using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            var reply = answer(number, line);
                            // Returning disposes the client, closing the connection without a
                            // reply.
                            if (reply == null) return;
                            var bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                            client.GetStream().Write(bytes, 0, bytes.Length);
                        }
                    }
                });
            }
        });
        return listener;
    }

    internal static int PortOf(TcpListener listener) => ((IPEndPoint)listener.LocalEndpoint).Port;

    [Fact]
    public void LANConnection_sends_a_command_and_returns_the_answer_line()
    {
        // Any command other than @GIV gets @ERR,1.
        var listener = StartDevice((_, command) => command == "@GIV" ? "@GIV,ICP-V41U,1.00" : "@ERR,1");
        try
        {
            var connection = new LANConnection("127.0.0.1", PortOf(listener));

            var result = connection.SendMessage("@GIV", true, 3, true);

            Assert.True(result.IsSuccess);
            Assert.Equal(BRIVIRIO.MessageType.Receive, result.Type);
            Assert.Equal("@GIV,ICP-V41U,1.00", result.Message);
            connection.Close();
        }
        finally { listener.Stop(); }

        // An answer line that arrives in two parts is read up to its end.
        var device = new TcpListener(IPAddress.Loopback, 0);
        device.Start();
        Task.Run(() =>
        {
            using var client = device.AcceptTcpClient();
            var stream = client.GetStream();
            // The command is read first, then the answer goes out in two writes 300 ms apart. The
            // last Read holds the socket until the client sends more or closes.
            stream.Read(new byte[64], 0, 64);
            stream.Write(Encoding.ASCII.GetBytes("@GIV,ICP-V41U"), 0, 13);
            Thread.Sleep(300);
            stream.Write(Encoding.ASCII.GetBytes(",1.00\r\n"), 0, 7);
            stream.Read(new byte[64], 0, 64);
        });
        try
        {
            // The two parts are expected back as one joined line.
            Assert.Equal("@GIV,ICP-V41U,1.00", new LANConnection("127.0.0.1", PortOf(device)).SendMessage("@GIV", true, 3, true).Message);
        }
        finally { device.Stop(); }
    }

    [Fact]
    public void LANConnection_fails_the_send_when_nothing_listens()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = PortOf(listener);
        // The port is freed again, so the connect fails and the result is expected with Type Send.
        listener.Stop();

        var result = new LANConnection("127.0.0.1", port).SendMessage("@GDS", true, 3, true);

        Assert.False(result.IsSuccess);
        Assert.Equal(BRIVIRIO.MessageType.Send, result.Type);
    }

    [Fact]
    public void BRIVIRIOClient_retries_a_failed_send()
    {
        var connections = 0;
        // Connection 0 gets a null answer and is dropped, and connection 1 answers. connections
        // ends at 2 only if the retry opened a second connection.
        var listener = StartDevice((connection, _) => { connections = connection + 1; return connection == 0 ? null : "@GDS,1"; });
        try
        {
            var client = new BRIVIRIOClient(SocketPool.GetSocketPool("test"));
            client.CurrentConnection = ConnectionType.LAN;
            client.ChangeLANSetting("127.0.0.1", PortOf(listener));

            var result = client.SendToUnitRetry("@GDS", 2, 100);

            Assert.True(result.IsSuccess);
            Assert.Equal("@GDS,1", result.Message);
            Assert.Equal(2, connections);
        }
        finally { listener.Stop(); }
    }

    [Fact]
    public async Task DeviceSearcher_lists_the_addresses_that_answer_a_ping()
    {
        // The range is expected to include both ends, giving all three loopback addresses. The
        // test at 439 expects a reversed range to throw ArgumentException.
        var devices = await DeviceSearcher.Search("127.0.0.1", "127.0.0.3");

        Assert.Equal(new[] { "127.0.0.1", "127.0.0.2", "127.0.0.3" }, devices);
        await Assert.ThrowsAsync<ArgumentException>(() => DeviceSearcher.Search("127.0.0.3", "127.0.0.1"));
    }
}
