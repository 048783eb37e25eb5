/*
 * OpenFile asks for a folder, loads it and, in online mode, starts a write to each device.
 * SaveFile, in online mode, first starts a read from each device, then asks for a folder, moves
 * the repository there and saves. An exception in either is written to the console and reported
 * through errorAction, and only a run that ends without one calls the completion action. Folder
 * selection can be injected; by default it is a folder browser dialog.
 */
using System.Windows.Forms;
using AlvaRix.Domain;
using AlvaRix.Server;

namespace AlvaRix.Application
{
    /// <summary>
    /// Opens and saves the solution folder. Online, the settings opened are written to the devices, and the settings
    /// saved are read from the devices first.
    /// </summary>
    public class SolutionFileService
    {
        private ISolutionDevicesSettingsRepository Repository { get; set; }

        private WebAppSettingList WebAppSettings { get; set; }

        private IWithProgressBarWriteToDeviceStarter WriteToDeviceStarter { get; set; }

        private IWithProgressBarReadFromToDeviceStarter ReadFromDeviceStarter { get; set; }

        private Func<string> SelectFolder { get; set; }

        public SolutionFileService(ISolutionDevicesSettingsRepository repository, WebAppSettingList webAppSettings,
            IWithProgressBarWriteToDeviceStarter writeToDeviceStarter, IWithProgressBarReadFromToDeviceStarter readFromDeviceStarter,
            Func<string> selectFolder = null)
        {
            Repository = repository;
            WebAppSettings = webAppSettings;
            WriteToDeviceStarter = writeToDeviceStarter;
            ReadFromDeviceStarter = readFromDeviceStarter;
            // A null selector, the default, means the dialog is used.
            SelectFolder = selectFolder ?? SelectFolderByDialog;
        }

        public void OpenFile(Action completeLoadAction = null, Action errorAction = null)
        {
            var path = SelectFolder();
            // A cancelled choice ends the open without calling either callback.
            if (string.IsNullOrEmpty(path)) return;
            try
            {
                Repository.Load(path);
                if (WebAppSettings.OnlineMode)
                {
                    foreach (var device in Repository.GetSolutionDevicesSettings().Devices)
                    {
                        // Runs after Load, so the devices written are those of the solution just
                        // loaded.
                        WriteToDeviceStarter.StartWriteToDevice(device.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                errorAction?.Invoke();
                return;
            }
            completeLoadAction?.Invoke();
        }

        public void SaveFile(Action completeSaveAction = null, Action errorAction = null)
        {
            try
            {
                if (WebAppSettings.OnlineMode)
                {
                    foreach (var device in Repository.GetSolutionDevicesSettings().Devices)
                    {
                        // These reads are started before the folder is chosen, so they still run
                        // if the choice is then cancelled.
                        ReadFromDeviceStarter.StartReadfromDevice(device.ID);
                    }
                }
                var path = SelectFolder();
                // Cancelling returns without calling either callback, even though the reads above
                // were already started.
                if (string.IsNullOrEmpty(path)) return;
                // Changing the directory before Save makes the save go to the chosen folder.
                Repository.ChangeDirectory(path);
                Repository.Save();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                errorAction?.Invoke();
                return;
            }
            completeSaveAction?.Invoke();
        }

        private static string SelectFolderByDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Any result but OK, such as Cancel, gives null.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
