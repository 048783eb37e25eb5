/*
 * Starts reading from the device with the given ID, behind a progress bar.
 */
namespace AlvaRix.Server;

public interface IWithProgressBarReadFromToDeviceStarter
{
    void StartReadfromDevice(string id);
}
