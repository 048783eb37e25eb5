/*
 * Starts the progress bar window as its own process on a fresh pipe name and drives it through the
 * client's SetMaximum, AddCount and CloseForm calls. With no listener, the client sets IsTimeout
 * instead of failing.
 */
using System.Diagnostics;
using AlvaRix.Infrastructure;
using Xunit;

namespace AlvaRix.Tests;

public class ProgressBarFormTests
{
    [Fact]
    public void The_server_client_drives_the_progress_bar_window_and_closes_it()
    {
        // A new GUID on each run keeps pipe names from colliding.
        var pipeName = "alvarix-test-" + Guid.NewGuid().ToString("N");
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProgressBarForm.exe");
        using var process = Process.Start(new ProcessStartInfo(exe, $"{pipeName} \"Title\" \"Caption\"") { UseShellExecute = false });

        var client = new ProgressBarFormProcessClient(pipeName);
        client.SetMaximum(3);
        client.AddCount();
        client.AddCount();
        Assert.False(process.HasExited);
        client.CloseForm();

        Assert.True(process.WaitForExit(10000));
        Assert.False(client.IsTimeout);
    }

    [Fact]
    public void The_client_reports_a_timeout_when_no_window_listens()
    {
        var client = new ProgressBarFormProcessClient("alvarix-none-" + Guid.NewGuid().ToString("N"));

        client.AddCount();

        Assert.True(client.IsTimeout);
    }
}
