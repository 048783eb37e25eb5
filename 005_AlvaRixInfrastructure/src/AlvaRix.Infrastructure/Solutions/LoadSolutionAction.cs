using AlvaRix.Domain;
using System.Runtime.Serialization;
using System.Xml;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// Loads a saved solution together with its projects, device groups and devices from a
    /// directory tree.
    /// </summary>
    public class LoadSolutionAction
    {
        private LoadProjectListAction LoadProjectListAction { get; set; }
        private LoadDeviceListAction LoadDeviceListAction { get; set; }
        private LoadDeviceGroupListAction LoadDeviceGroupListAction { get; set; }
        private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }

        private OptionServiceFactory OptionServiceFactory { get; set; }

        public LoadSolutionAction(LoadProjectListAction loadProjectListAction, LoadDeviceListAction loadDeviceListAction, LoadDeviceGroupListAction loadDeviceGroupListAction, IProductModelUnitCreatable productModelUnitCreatable, OptionServiceFactory optionServiceFactory) {
            LoadProjectListAction = loadProjectListAction;
            LoadDeviceListAction = loadDeviceListAction;
            LoadDeviceGroupListAction = loadDeviceGroupListAction;
            ProductModelUnitCreatable = productModelUnitCreatable;
            OptionServiceFactory = optionServiceFactory;
        }

        /// <summary>
        /// The given directory may be any ancestor of the solution directory. Every .txt file below
        /// the solution directory, solution.txt included, is handed to each list loader to pick out
        /// its own files.
        /// </summary>
        public SolutionDevicesSettings Load(string distinationDirectory) {
            var solutionDirectoryPath = GetSolutionDirectoryName(distinationDirectory);
            var solution = LoadSolution(solutionDirectoryPath);
            var files = Directory.GetFiles(solutionDirectoryPath, "*.txt", SearchOption.AllDirectories);
            var projectList = this.LoadProjectListAction.LoadProjectList(files);
            var deviceGroupList = this.LoadDeviceGroupListAction.LoadDeviceGroupList(files);
            var deviceList = this.LoadDeviceListAction.LoadDeviceList(files);
            return new SolutionDevicesSettings(solution, projectList, deviceGroupList, deviceList, this.ProductModelUnitCreatable, OptionServiceFactory);
        }

        public void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer deviceMemoryInitializer) {
            this.LoadDeviceListAction.RegisterDeviceMemoryInitializer(deviceMemoryInitializer);
        }
        /// <summary>
        /// The reader is disposed before the cast, and the cast fails if the file holds another
        /// data contract.
        /// </summary>
        private Solution LoadSolution(string solutionDirectoryPath) {
            var serializer = new DataContractSerializer(typeof(Solution));
            var solutionPath = Path.Combine(solutionDirectoryPath, "solution.txt");
            object? solutionObject = null;
            using (XmlReader reader = XmlReader.Create(solutionPath)) {
                solutionObject = serializer.ReadObject(reader);
            }
            return (Solution)solutionObject;
        }

        /// <summary>
        /// Searches recursively for solution.txt and throws FileNotFoundException if none exists;
        /// with several matches, whichever GetFiles lists first wins.
        /// </summary>
        private string GetSolutionDirectoryName(string distinationDirectory) {
            var targetFileName = "solution.txt";
            var filePathes = Directory.GetFiles(distinationDirectory, "*.txt", SearchOption.AllDirectories);
            var isExistTargetFileName = filePathes.Select(s => Path.GetFileName(s)).Any(s => s == targetFileName);
            if (isExistTargetFileName == false) {
                throw new FileNotFoundException();
            }

            return Path.GetDirectoryName(filePathes.Where(s => Path.GetFileName(s) == targetFileName).First());
        }
    }
}
