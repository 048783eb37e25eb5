/*
 * Tests the device HTTP client against an HttpListener on a free loopback port and a raw
 * TcpListener on port 80. The tests cover GET and POST of property paths and the completion
 * callbacks. They also cover the empty results once the device is gone, and how a long body is
 * sent over a socket.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using AlvaRix.Infrastructure;
using Xunit;

namespace AlvaRix.Tests;

public class DeviceHttpClientTests
{
    /// <summary>A device's web server on a free loopback port: answers each request with what the function gives to its path and body.</summary>
    internal static HttpListener StartWebServer(Func<HttpListenerRequest, string, string> answer, out string host)
    {
        // A TcpListener on port 0 finds a free port, then is stopped, so HttpListener can take
        // that port in its prefix.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        host = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://" + host + "/");
        listener.Start();
        Task.Run(() =>
        {
            // The for loop's step closes each response after its body is written. GetContext
            // throwing after Stop ends the loop.
            for (HttpListenerContext context; ; context.Response.Close())
            {
                try { context = listener.GetContext(); } catch (Exception) { return; }
                using var reader = new StreamReader(context.Request.InputStream);
                // The answer function gets the request and its whole body read as text.
                var bytes = Encoding.UTF8.GetBytes(answer(context.Request, reader.ReadToEnd()));
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        });
        return listener;
    }

    [Fact]
    public void Properties_are_read_and_posted_at_the_device_and_an_unreachable_device_gives_nothing()
    {
        var requests = new List<string>();
        var server = StartWebServer((request, body) =>
        {
            lock (requests) requests.Add($"{request.HttpMethod} {request.Url.AbsolutePath} {request.ContentType} {body}");
            // A POST is answered with the body length, so the test can see the whole body arrived.
            return request.HttpMethod == "GET" ? "{'Param':[{'Current':1}]}" : "done " + body.Length;
        }, out var host);
        var client = new DeviceHttpClient { TargetHostName = host };
        var completed = 0;
        const string name = "property/outputsettings/video_mute.json", data = "id%5B%5D=VIDEO_MUTE_ON&value%5B%5D=1&port=out1a";
        try
        {
            Assert.Equal("{'Param':[{'Current':1}]}", client.Get(name));
            // Without isReceiveMessageWait the Post returns "" but still calls the completion.
            // With it, the server's text comes back, and completed reaches 2.
            Assert.Equal("", client.Post(name, data, () => completed++));
            Assert.Equal("done " + data.Length, client.Post(name, data, () => completed++, isReceiveMessageWait: true));
        }
        finally { server.Stop(); }

        Assert.Equal(2, completed);
        // The GET has no content type and an empty body, which leaves two spaces at the end of its
        // record.
        const string post = "POST /" + name + " application/x-www-form-urlencoded; charset=utf-8 " + data;
        Assert.Equal(new[] { "GET /" + name + "  ", post, post }, requests);

        // After the server stops, Get and Post give "" and the completion is not called, so
        // completed stays at 2.
        Assert.Equal("", client.Get(name));
        Assert.Equal("", client.Post(name, data, () => completed++, isReceiveMessageWait: true));
        Assert.Equal(2, completed);
    }

    [Fact]
    public void A_body_over_1200_bytes_is_posted_in_two_segments_over_a_socket_to_port_80()
    {
        // The host name given to the client has no port, and the test expects the socket POST on
        // port 80.
        var listener = new TcpListener(IPAddress.Loopback, 80);
        listener.Start();
        var received = Task.Run(() =>
        {
            using var device = listener.AcceptTcpClient();
            using var reader = new StreamReader(device.GetStream(), Encoding.UTF8);
            // ReadToEnd returns only when the client closes, so it captures everything that was
            // sent.
            return reader.ReadToEnd();
        });
        // 1200 A's plus the parameter names make the body longer than 1200 bytes.
        var data = "id%5B%5D=NAME_EDIT&value%5B%5D=" + new string('A', 1200) + "&port=in1";
        var completed = false;
        try
        {
            new DeviceHttpClient { TargetHostName = "127.0.0.1" }.Post("property/crosspoint/name_edit.json", data, () => completed = true);
            Assert.True(received.Wait(10000));
        }
        finally { listener.Stop(); }

        Assert.True(completed);
        // Takes everything up to and including the last header's CR LF, which is the blank line's
        // index plus 2.
        var first = received.Result.Substring(0, received.Result.IndexOf("\r\n\r\n") + 2);
        Assert.StartsWith("POST /property/crosspoint/name_edit.json HTTP/1.1\r\nHost: 127.0.0.1\r\n", first);
        Assert.Contains("\r\nContent-Type: application/x-www-form-urlencoded; charset=utf-8\r\n", first);
        // The first segment (request line and headers) ends with the length of the second: the blank line and the body.
        Assert.EndsWith($"\r\nContent-Length: {data.Length + 2}\r\n", first);
        // What follows the headers is the blank line's CR LF, then the data with nothing after it.
        Assert.Equal("\r\n" + data, received.Result.Substring(first.Length));
    }
}
