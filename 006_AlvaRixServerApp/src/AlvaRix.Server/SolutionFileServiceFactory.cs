/*
 * Builds a SolutionFileService from the shared repository and web settings plus two starters: one
 * writes settings to the device, the other reads them from it. Each starter gets its device action
 * and a callback. The callback shows an OK/Cancel message box with one of the captions below and
 * the system name as title, and it returns the user's DialogResult to the starter.
 */
using AlvaRix.Domain;
using AlvaRix.Application;
using System.Windows.Forms;

namespace AlvaRix.Server
{
    internal class SolutionFileServiceFactory
    {
        private const string ConfirmWriteToDeviceCaption = "Do you want to apply settings to device from file?";
        private const string ConfirmReadFromDeviceCaption = "read settings from device before save file.Is that OK?";

        public static SolutionFileService Create(WebAppObject webAppObject)
        {
            ConfirmableWithProgressBarWriteToDeviceStarter withProgressBarWriteToDeviceStarter = GetWriteToDeviceStarter(webAppObject);
            ConfirmableWithProgressBarReadFromDeviceStarter fromDeviceStarter = GetReadFromDeviceStarter(webAppObject);
            return new SolutionFileService(webAppObject.SolutionDevicesSettingsRepository, webAppObject.WebAppSettings, withProgressBarWriteToDeviceStarter, fromDeviceStarter);
        }

        /// <summary>
        /// The write action comes from WriteToDeviceActionFactory, the same factory
        /// URLEncodedAPIController uses, so both build it in the same way.
        /// </summary>
        private static ConfirmableWithProgressBarWriteToDeviceStarter GetWriteToDeviceStarter(WebAppObject webAppObject)
        {
            return new ConfirmableWithProgressBarWriteToDeviceStarter(
                WriteToDeviceActionFactory.Create(webAppObject),
                () => MessageBox.Show(
                    ConfirmWriteToDeviceCaption,
                    Properties.Resources.SystemName,
                    MessageBoxButtons.OKCancel));
        }

        private static ConfirmableWithProgressBarReadFromDeviceStarter GetReadFromDeviceStarter(WebAppObject webAppObject)
        {
            // The read action needs the design service from the dependency container; the cast
            // throws if another type is registered for that key.
            VideoAreaDesignService videoAreaDesignService = (VideoAreaDesignService)webAppObject.GetProductAndKeyPairsDependency(typeof(VideoAreaDesignService));
            return new ConfirmableWithProgressBarReadFromDeviceStarter(
                new ReadFromDeviceAction(webAppObject.SolutionDevicesSettingsRepository, webAppObject.Dispatcher, videoAreaDesignService),
                () => MessageBox.Show(
                    ConfirmReadFromDeviceCaption,
                    Properties.Resources.SystemName,
                    MessageBoxButtons.OKCancel));
        }
    }
}
