/*
 * Handles a read from the device with the given ID, reporting through the progress bar client.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    public interface IReadFromDeviceAction
    {
        void Handle(string id, IProgressBarFormProcessClient progressBarClient);
    }
}
