/*
 * Checks the device product validater against a small TCP responder on the loopback command port.
 * The responder answers each power query with the current power flag and every other line with a
 * fixed model and firmware. The test changes the flag between calls to cover three cases: an
 * accepted device, a model mismatch and a switched-off device.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using BRIVIRIOFlux;
using Xunit;

namespace AlvaRix.Tests;

public class DeviceProductValidaterTests
{
    [Fact]
    public void A_device_that_is_on_and_reports_the_model_of_its_settings_is_accepted()
    {
        var power = "1";
        var listener = new TcpListener(IPAddress.Loopback, 1100); // the validater asks on the fixed command port
        listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                TcpClient client;
                // Stopping the listener in the finally block makes the accept throw, which ends
                // this loop.
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                Task.Run(() =>
                {
                    using var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        // The power flag is read each time a reply is built, so a later change to
                        // it is seen by the next query.
                        var bytes = Encoding.ASCII.GetBytes((line == "@GDS" ? "@GDS," + power : "@GIV,ICP-V41U,1.20") + "\r\n");
                        client.GetStream().Write(bytes, 0, bytes.Length);
                    }
                });
            }
        });
        Device Device(string model) => new("0001", Devices.Unit(new Dispatcher(), model, "1.00"), "", "", "127.0.0.1", 80, "");
        var validater = new DeviceProductValidater();
        try
        {
            Assert.True(validater.Validate(Device("ICP-V41U"), out var version));
            Assert.Equal(("ICP-V41U", "1.20"), (version.Model, version.FirmwareVersion));

            Assert.False(validater.Validate(Device("MSD-V41U"), out version));
            Assert.Equal("ICP-V41U", version.Model);

            power = "0";
            Assert.False(validater.Validate(Device("ICP-V41U"), out version));
            Assert.Null(version);
        }
        finally { listener.Stop(); }
    }
}
