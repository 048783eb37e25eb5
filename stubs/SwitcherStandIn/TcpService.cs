// Stand-in for the BRIVIRIO video switcher (hardware this project cannot have), written from what the project's
// code sends to it and reads from it. This file is its network side on 127.0.0.1: the command line protocol
// (LANConnection: "<cmd>\r\n" in, the first "@...\r\n" line read as the answer, the connection kept for more
// commands) and a small HTTP/1.1 reader that also takes BRIVIRIOHttpClient's raw-socket POST (its Content-Length
// counts two bytes more than it sends, and it closes without reading the answer).
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SwitcherStandIn;

/// <summary>A TcpListener on 127.0.0.1 that serves each connection on its own task until stopped.</summary>
public sealed class TcpService(int port, Action<TcpClient> serve)
{
    const int HeaderLimit = 64 * 1024;
    static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(30);
    static readonly TimeSpan BodyTimeout = TimeSpan.FromSeconds(2);

    readonly TcpListener listener = new(IPAddress.Loopback, port);
    readonly HashSet<TcpClient> open = [];

    /// <summary>Starts listening and returns the port listened on.</summary>
    public int Start()
    {
        listener.Start();
        Task.Run(AcceptLoop);
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    public void Stop()
    {
        listener.Stop();
        lock (open)
        {
            foreach (var client in open) client.Close();
            open.Clear();
        }
    }

    void AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (SocketException) { return; }
            catch (ObjectDisposedException) { return; }
            catch (InvalidOperationException) { return; }
            lock (open) open.Add(client);
            Task.Run(() =>
            {
                try { serve(client); }
                catch (Exception ex) when (ex is IOException or SocketException or ObjectDisposedException) { }
                finally
                {
                    lock (open) open.Remove(client);
                    client.Close();
                }
            });
        }
    }

    /// <summary>Reads command lines (ended by CR LF, or LF alone) and writes each answer line in one write.</summary>
    public static void ServeLines(TcpClient client, Func<string, string> answer)
    {
        client.NoDelay = true;
        var stream = client.GetStream();
        var pending = new StringBuilder();
        var buffer = new byte[1024];
        int read;
        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            pending.Append(Encoding.ASCII.GetString(buffer, 0, read));
            int end;
            while ((end = pending.ToString().IndexOf('\n')) >= 0)
            {
                var line = pending.ToString(0, end).TrimEnd('\r');
                pending.Remove(0, end + 1);
                if (line.Length == 0) continue;
                var reply = Encoding.ASCII.GetBytes(answer(line) + "\r\n");
                stream.Write(reply, 0, reply.Length);
            }
        }
    }

    /// <summary>Reads one request (request line, headers, Content-Length body), answers it and closes.</summary>
    public static void ServeHttp(TcpClient client, Func<string, string, byte[], HttpAnswer> handle)
    {
        client.ReceiveTimeout = (int)IdleTimeout.TotalMilliseconds;
        var stream = client.GetStream();
        var received = new MemoryStream();
        var buffer = new byte[8192];
        int headerEnd;
        while ((headerEnd = IndexOf(received, "\r\n\r\n")) < 0)
        {
            var read = stream.Read(buffer, 0, buffer.Length);
            if (read <= 0 || received.Length > HeaderLimit) return;
            received.Write(buffer, 0, read);
        }
        var all = received.ToArray();
        var lines = Encoding.ASCII.GetString(all, 0, headerEnd).Split(["\r\n"], StringSplitOptions.None);
        var requestLine = lines[0].Split(' ');
        if (requestLine.Length < 2) return;
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var header in lines.Skip(1))
        {
            var colon = header.IndexOf(':');
            if (colon > 0) headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
        }
        var length = headers.TryGetValue("Content-Length", out var text) && int.TryParse(text, out var n) ? n : 0;
        var body = new MemoryStream();
        body.Write(all, headerEnd + 4, all.Length - headerEnd - 4);
        if (body.Length < length && headers.TryGetValue("Expect", out var expect)
            && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
        {
            Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
        }
        client.ReceiveTimeout = (int)BodyTimeout.TotalMilliseconds;
        try
        {
            while (body.Length < length)
            {
                var read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, length - body.Length));
                if (read <= 0) break; // the raw-socket client closes before its stated length
                body.Write(buffer, 0, read);
            }
        }
        catch (IOException) { } // ... or stays open without sending it: take what came

        var answer = handle(requestLine[0].ToUpperInvariant(), requestLine[1], body.ToArray());
        var reason = answer.Status == 200 ? "OK" : answer.Status == 404 ? "Not Found" : "Error";
        Write(stream, $"HTTP/1.1 {answer.Status} {reason}\r\nContent-Type: {answer.ContentType}\r\n"
            + $"Content-Length: {answer.Body.Length}\r\nConnection: close\r\n\r\n");
        stream.Write(answer.Body, 0, answer.Body.Length);
    }

    static void Write(NetworkStream stream, string text)
    {
        var bytes = Encoding.ASCII.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }

    static int IndexOf(MemoryStream stream, string marker)
    {
        var bytes = stream.GetBuffer();
        for (var i = 0; i + marker.Length <= stream.Length; i++)
        {
            var j = 0;
            while (j < marker.Length && bytes[i + j] == marker[j]) j++;
            if (j == marker.Length) return i;
        }
        return -1;
    }
}
