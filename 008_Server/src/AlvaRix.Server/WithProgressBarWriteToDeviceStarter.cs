/*
 * Starts a separate progress bar process with a fixed write title and caption and connects a
 * client to it using the process id as text. It then passes the device id and that client to the
 * write action so it can report progress.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System.Windows.Forms;

namespace AlvaRix.Server
{
    class WithProgressBarWriteToDeviceStarter : IWithProgressBarWriteToDeviceStarter
    {
        private const string Title = "Multi Switcher Configurator -> Device";

        private const string Caption = "Writing...";

        private WriteToDeviceAction WriteToDeviceAction { get; set; }

        public WithProgressBarWriteToDeviceStarter(WriteToDeviceAction writeToDeviceAction)
        {
            WriteToDeviceAction = writeToDeviceAction;
        }

        /// <summary>
        /// Virtual so the confirmable subclass can stop a write before any progress bar process is
        /// started.
        /// </summary>
        public virtual void StartWriteToDevice(string id)
        {
            var processID = ProgressBarFormProcessRunner.Run(Title,Caption);
            var progressBarFormProcess = new ProgressBarFormProcessClient(processID.ToString());

            WriteToDeviceAction.Handle(id, progressBarFormProcess);
        }


    }
}
