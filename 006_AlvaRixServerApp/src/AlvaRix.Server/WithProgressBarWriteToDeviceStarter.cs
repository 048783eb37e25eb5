/*
 * Starts a separate progress-bar form process titled for writing, builds a client addressed by
 * that process's ID as a string, and hands the client with the device id to WriteToDeviceAction.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;

namespace AlvaRix.Server;
internal class WithProgressBarWriteToDeviceStarter : IWithProgressBarWriteToDeviceStarter
{
    private const string Title = @"Multi Switcher Configurator -> Device";
    private const string Caption = "Writing...";
    private WriteToDeviceAction WriteToDeviceAction { get; set; }
    public WithProgressBarWriteToDeviceStarter(WriteToDeviceAction writeToDeviceAction)
    {
        WriteToDeviceAction = writeToDeviceAction;
    }
    public virtual void StartWriteToDevice(string id)
    {
        var progressBarFormProcessID = ProgressBarFormProcessRunner.Run(Title, Caption);
        var client = new ProgressBarFormProcessClient(progressBarFormProcessID.ToString());
        WriteToDeviceAction.Handle(id, client);
    }
}
