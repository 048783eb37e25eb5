/*
 * Asks for confirmation before a device write: any dialog result other than OK cancels silently,
 * and only OK runs the base progress-bar write for the id.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System.Windows.Forms;

namespace AlvaRix.Server;
internal class ConfirmableWithProgressBarWriteToDeviceStarter : WithProgressBarWriteToDeviceStarter
{
    private Func<DialogResult> ConfirmDialogFunc { get; set; }
    public ConfirmableWithProgressBarWriteToDeviceStarter(WriteToDeviceAction writeToDeviceAction, Func<DialogResult> confirmDialogFunc) : base(writeToDeviceAction)
    {
        ConfirmDialogFunc = confirmDialogFunc;
    }
    public override void StartWriteToDevice(string id)
    {
        // A null delegate throws here before any write starts.
        var result = ConfirmDialogFunc.Invoke();
        if (result != DialogResult.OK)
        {
            return;
        }
        base.StartWriteToDevice(id);
    }
}
