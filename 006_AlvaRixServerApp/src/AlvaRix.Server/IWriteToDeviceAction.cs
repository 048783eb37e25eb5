/*
 * Writes to the device with the given ID and reports progress to the client.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    public interface IWriteToDeviceAction
    {
        void Handle(string id, IProgressBarFormProcessClient progressBarClient);
    }
}
