/*
 * Saves and loads solutions on disk. Save makes sure the destination exists and runs a freshly
 * built save chain on the settings' Solution. Load builds a fresh load action from the factory
 * created in the constructor and hands it the registered device memory initializer before loading.
 */
using AlvaRix.Domain;
using System.Runtime.Serialization;
using System.Xml;

namespace AlvaRix.Infrastructure
{
    public class SolutionDirectory : ISolutionDirectory
    {
        private IDefaultDeviceSettingsCreatable DefaultDeviceSettingsCreatable { get; set; }
        private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }
        private BRIVIRIOFlux.Dispatcher Dispatcher { get; set; }
        private LoadSolutionActionFactory Factory { get; set; }

        /// <summary>
        /// Stays null until RegisterDeviceMemoryInitializer is called; Load passes it on as it is.
        /// </summary>
        DeviceMemoryInitializer? DeviceMemoryInitializer { get; set; }

        public SolutionDirectory(IDefaultDeviceSettingsCreatable defaultDeviceSettingsCreatable, IProductModelUnitCreatable productModelUnitCreatable, BRIVIRIOFlux.Dispatcher dispatcher, IDKJSONConverterGroupFactory factory, OptionServiceFactory optionServiceFactory) {
            DefaultDeviceSettingsCreatable = defaultDeviceSettingsCreatable;
            ProductModelUnitCreatable = productModelUnitCreatable;
            Dispatcher = dispatcher;
            Factory = new LoadSolutionActionFactory(this.ProductModelUnitCreatable, DefaultDeviceSettingsCreatable, Dispatcher, factory, optionServiceFactory);
        }

        public void Save(string distinationDirectory, SolutionDevicesSettings solutionDevicesSettings) {
            IfNeedCreateDirectory(distinationDirectory);
            var factory = new SaveSolutionActionFactory();
            // The save chain is rebuilt on every call, so no state carries over between saves.
            factory.Create().SaveSolution(distinationDirectory, solutionDevicesSettings, solutionDevicesSettings.Solution);
        }

        public SolutionDevicesSettings Load(string solutionDirectoryPath) {
            var loadSolutionAction = Factory.Create();
            // Because each Load builds a new action, an initializer registered later only affects
            // later loads.
            loadSolutionAction.RegisterDeviceMemoryInitializer(DeviceMemoryInitializer);
            return loadSolutionAction.Load(solutionDirectoryPath);
        }

        public void WriteSolutionFile(SolutionDevicesSettings solutionDevicesSettings) {

            var outPutFileName = "solution.txt";
            var solution = solutionDevicesSettings.Solution;
            // The path is relative, so the solution ID folder is created under the process's
            // current working directory, not under any save destination.
            var directory = Directory.CreateDirectory(solution.ID);
            var filePath = Path.Combine(directory.FullName, outPutFileName);


            var serializer = new DataContractSerializer(typeof(Solution));
            using (XmlWriter writer = XmlWriter.Create(filePath)) {
                serializer.WriteObject(writer, solution);
            }

        }

        public void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer deviceMemoryInitializer) {
            DeviceMemoryInitializer = deviceMemoryInitializer;
        }

        /// <summary>
        /// Creates the destination folder, with any missing parents, only when it does not exist
        /// yet.
        /// </summary>
        private void IfNeedCreateDirectory(string distinationDirectory) {
            if (Directory.Exists(distinationDirectory)) {
                return;
            }
            Directory.CreateDirectory(distinationDirectory);
        }
    }
}
