/*
 * Holds the current solution device settings and the directory they are saved into, and passes
 * disk reads and writes to the injected ISolutionDirectory. Update is the single path that swaps
 * settings in: it records both values, registers the settings with the optional event register and
 * raises Updated. The constructor and Load both go through Update. ChangeDirectory changes only
 * the target folder and raises nothing.
 */
using System;
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    public class SolutionDevicesSettingsRepository : ISolutionDevicesSettingsRepository
    {
        public event EventHandler Updated;

        private string DestinationDirectory { get; set; }

        private SolutionDevicesSettings SolutionDevicesSettings { get; set; }

        private ISolutionDirectory SolutionDirectory { get; set; }

        private ISolutionDevicesSettingsEventRegister SolutionDevicesSettingsEventRegister { get; set; }

        /// <summary>
        /// Update runs before SolutionDirectory is assigned. This works because Update never uses
        /// SolutionDirectory, and no handler can be subscribed yet, so no Updated event is seen.
        /// </summary>
        public SolutionDevicesSettingsRepository(string destinationDirectory, SolutionDevicesSettings solutionDevicesSettings, ISolutionDirectory solutionDirectory,ISolutionDevicesSettingsEventRegister solutionDevicesSettingsEventRegister=null)
        {
            SolutionDevicesSettingsEventRegister = solutionDevicesSettingsEventRegister;
            
            Update(destinationDirectory, solutionDevicesSettings);
            this.SolutionDirectory = solutionDirectory;
        }

        public void Save()
        {
            SolutionDirectory.Save(DestinationDirectory, SolutionDevicesSettings);
        }

        public void Load(string solutionDirectoryPath)
        {
            var solutionDevicesSettings = SolutionDirectory.Load(solutionDirectoryPath);
            var directoryInfo = new System.IO.DirectoryInfo(solutionDirectoryPath);
            // The stored directory is the parent of the loaded folder: loading C:\work\Sol sets
            // C:\work. A root path has a null Parent, so this line throws for it.
            var destinationDirectory = directoryInfo.Parent.FullName;
            Update(destinationDirectory, solutionDevicesSettings);
        }

        public void Update(string destinationDirectory,SolutionDevicesSettings solutionDevicesSettings)
        {
            DestinationDirectory = destinationDirectory;
            SolutionDevicesSettings = solutionDevicesSettings;
            
            SolutionDevicesSettingsEventRegister?.Register(solutionDevicesSettings);
            
            if(Updated!=null)Updated(this, new EventArgs());
        }

        /// <summary>
        /// Only later Save calls are affected; the settings stay as they are and Updated is not
        /// raised.
        /// </summary>
        public void ChangeDirectory(string destinationDirectory)
        {
            DestinationDirectory = destinationDirectory;
        }

        public SolutionDevicesSettings GetSolutionDevicesSettings()
        {
            return SolutionDevicesSettings;
        }

        public string GetDirectory()
        {
            return DestinationDirectory;
        }

        public void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer deviceMemoryInitializer)
        {
            SolutionDirectory.RegisterDeviceMemoryInitializer(deviceMemoryInitializer);
        }
    }
}
