/*
 * Starts a separate progress bar process with a fixed read title and caption and connects a client
 * to it using the process id as text. It then hands the device id and that client to the read
 * action, which can report progress through it.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;

namespace AlvaRix.Server
{
    class WithProgressBarReadFromDeviceStarter : IWithProgressBarReadFromToDeviceStarter
    {
        private const string Title = "Multi Switcher Configurator <- Device";

        private const string Caption = "Reading...";

        private ReadFromDeviceAction ReadFromDeviceAction { get; set; }

        public WithProgressBarReadFromDeviceStarter(ReadFromDeviceAction readFromDeviceAction)
        {
            ReadFromDeviceAction = readFromDeviceAction;
        }

        /// <summary>
        /// Virtual so a subclass can run a check, such as a confirmation dialog, before the
        /// progress bar is launched.
        /// </summary>
        virtual public void StartReadfromDevice(string id)
        {
            var processID = ProgressBarFormProcessRunner.Run(Title, Caption);
            var progressBarFormProcess = new ProgressBarFormProcessClient(processID.ToString());

            ReadFromDeviceAction.Handle(id, progressBarFormProcess);
        }
    }
}
