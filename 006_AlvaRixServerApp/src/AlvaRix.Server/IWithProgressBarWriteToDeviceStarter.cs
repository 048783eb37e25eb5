/*
 * Starts writing to the device with the given ID, behind a progress bar.
 */
namespace AlvaRix.Server;

public interface IWithProgressBarWriteToDeviceStarter
{
    void StartWriteToDevice(string id);
}
