/*
 * Starts a separate progress-bar form process titled for reading, builds a client addressed by
 * that process's ID as a string, and hands the client with the device id to ReadFromDeviceAction.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;

namespace AlvaRix.Server;
internal class WithProgressBarReadFromDeviceStarter : IWithProgressBarReadFromToDeviceStarter
{
    private const string Title = @"Multi Switcher Configurator <- Device";
    private const string Caption = "Reading...";
    private ReadFromDeviceAction ReadFromDeviceAction { get; set; }

    public WithProgressBarReadFromDeviceStarter(ReadFromDeviceAction readFromDeviceAction)
    {
        ReadFromDeviceAction = readFromDeviceAction;
    }
    public virtual void StartReadfromDevice(string id)
    {
        var progressBarFormProcessID = ProgressBarFormProcessRunner.Run(Title, Caption);
        var client = new ProgressBarFormProcessClient(progressBarFormProcessID.ToString());
        ReadFromDeviceAction.Handle(id, client);
    }
}
