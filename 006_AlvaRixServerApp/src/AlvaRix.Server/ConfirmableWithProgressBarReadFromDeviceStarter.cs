/*
 * Asks for confirmation before a device read: any dialog result other than OK cancels silently,
 * and only OK runs the base progress-bar read for the id.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System.Windows.Forms;

namespace AlvaRix.Server;
internal class ConfirmableWithProgressBarReadFromDeviceStarter : WithProgressBarReadFromDeviceStarter
{
    private Func<DialogResult> ConfirmDialogFunc { get; set; }

    public ConfirmableWithProgressBarReadFromDeviceStarter(ReadFromDeviceAction readFromDeviceAction, Func<DialogResult> confirmDialogFunc) : base(readFromDeviceAction)
    {
        ConfirmDialogFunc = confirmDialogFunc;
    }
    public override void StartReadfromDevice(string id)
    {
        // A null delegate throws here before any read starts.
        var result = ConfirmDialogFunc.Invoke();
        if (result != DialogResult.OK)
        {
            return;
        }
        base.StartReadfromDevice(id);
    }
}
