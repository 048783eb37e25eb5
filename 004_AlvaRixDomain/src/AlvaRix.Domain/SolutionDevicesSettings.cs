/*
 * Holds one solution with its projects, device groups and devices, and relays their change events
 * as events of its own so listeners subscribe in one place. Lookups walk the ID lists stored on
 * groups and projects to find devices, and per-device settings are replaced through the product
 * model unit factory. Option connector checks go through an option service created for the
 * device's model.
 */
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public class SolutionDevicesSettings
    {
        /// <summary>
        /// Builds the new ProductModelUnit used by NewDeviceSettings.
        /// </summary>
        private IProductModelUnitCreatable ProductModelUnitFactory { get; set; }
        /// <summary>
        /// Creates the per-model option service used to read option connectors from a device's
        /// settings.
        /// </summary>
        private OptionServiceFactory OptionServiceFactory { get; set; }
        public Solution Solution { get; private set; }
        public ProjectList Projects { get; private set; }
        public DeviceGroupList DeviceGroups { get; private set; }
        public DeviceList Devices { get; private set; }

        public event EventHandler SolutionNameChanged;
        public event EventHandler ProjectsItemChanged;
        public event EventHandler ProjectNameChanged;
        public event EventHandler DeviceGroupsItemChanged;
        public event EventHandler DeviceGroupNameChanged;
        public event EventHandler DevicesItemChanged;
        public event EventHandler DeviceInformationChanged;
        public event EventHandler ProductModelUnitPropertyChanged;

        public SolutionDevicesSettings(
            Solution solution,
            ProjectList projects,
            DeviceGroupList deviceGroups,
            DeviceList devices,
            IProductModelUnitCreatable productModelUnitCreatable,
            OptionServiceFactory optionServiceFactory)
        {
            Solution = solution;
            Projects = projects;
            DeviceGroups = deviceGroups;
            Devices = devices;
            ProductModelUnitFactory = productModelUnitCreatable;
            OptionServiceFactory = optionServiceFactory;
            // Each relay passes the original sender and arguments through, so handlers see the
            // child object, not this class, as sender; the event field is read at raise time, so
            // handlers added after construction still fire.
            Solution.NameChanged += (sender, e) =>
            {
                if (SolutionNameChanged != null)
                    SolutionNameChanged(sender, e);
            };
            Projects.CollectionChanged += (sender, e) =>
            {
                if (ProjectsItemChanged != null)
                    ProjectsItemChanged(sender, e);
            };
            Projects.ItemNameChanged += (sender, e) =>
            {
                if (ProjectNameChanged != null)
                    ProjectNameChanged(sender, e);
            };
            Devices.CollectionChanged += (sender, e) =>
            {
                if (DevicesItemChanged != null)
                    DevicesItemChanged(sender, e);
            };
            Devices.ItemDeviceInformationChanged += (sender, e) =>
            {
                if (DeviceInformationChanged != null)
                    DeviceInformationChanged(sender, e);
            };
            Devices.ItemProductModelUnitPropertyChanged += (sender, e) =>
            {
                if (ProductModelUnitPropertyChanged != null)
                    ProductModelUnitPropertyChanged(sender, e);
            };
        }

        /// <summary>
        /// Builds a minimal linked tree: solution "0001" named "Solution1", one project, one device
        /// group and one device.
        /// </summary>
        public static SolutionDevicesSettings CreateDefault(
            IDefaultDeviceSettingsCreatable defaultDeviceSettingsCreatable,
            IProductModelUnitCreatable productModelUnitCreatable,
            OptionServiceFactory optionServiceFactory)
        {
            var solution = new Solution(
                "0001",
                "Solution1",
                new List<string>()
            );

            var projects = new ProjectList(new EntityID(4));
            // Add must run before indexing, because projects[0] only exists after it.
            projects.Add();
            solution.ProjectIDs.Add(projects[0].ID);

            var deviceGroups = new DeviceGroupList(new EntityID(4));
            deviceGroups.Add();
            // The project's DeviceIDs list receives the device group's ID, and the group's
            // DeviceIDs list then receives the device's ID.
            projects[0].DeviceIDs.Add(deviceGroups[0].ID);

            var devices = new DeviceList(new EntityID(4), defaultDeviceSettingsCreatable);
            devices.Add();
            deviceGroups[0].DeviceIDs.Add(devices[0].ID);

            return new SolutionDevicesSettings(solution, projects, deviceGroups, devices, productModelUnitCreatable, optionServiceFactory);
        }

        public void AddDevice()
        {
            Devices.Add();
        }

        /// <summary>
        /// Returns false for an unknown device or when model or version differ; a null
        /// optionConnectors skips the option check, so model "A" and version "1.0" matching gives
        /// true.
        /// </summary>
        public bool ContainsSameFirmwareAndHardwareDevice(string deviceID, string model, string version, OptionConnectorGroup optionConnectors = null)
        {
            if (!Devices.Any(s => s.ID == deviceID))
                return false;
            // If several devices share the ID, the first one in the list is compared.
            var device = Devices.First(s => s.ID == deviceID);
            if (device.ProductModel != model)
                return false;
            if (device.Version != version)
                return false;
            if (optionConnectors == null)
                return true;
            // Reads the device's current option connectors from its settings and compares them
            // with the given group using Equals.
            if (!OptionServiceFactory.CreateService(device.ProductModel).CreateOptionExtractor().GetOptionConnectors(device.DeviceSettings).Equals(optionConnectors))
                return false;
            return true;
        }

        /// <summary>
        /// First throws InvalidOperationException when no device has this ID; otherwise the
        /// device's settings are replaced by a fresh unit for the given model, version and options.
        /// </summary>
        public void NewDeviceSettings(string deviceID, string model, string version, OptionConnectorGroup optionConnectors = null)
        {
            Device device = Devices.First(s => s.ID == deviceID);
            ProductModelUnit productModelUnit = ProductModelUnitFactory.Create(model, version, optionConnectors);
            device.UpdateDeviceSettings(productModelUnit);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown group. The result is a deferred query, so it
        /// reflects Devices at enumeration time and follows the Devices order, not the group's ID
        /// order.
        /// </summary>
        public IEnumerable<Device> FilterDeviceGroup(string deviceGroupID)
        {
            if (!DeviceGroups.Any(s => s.ID == deviceGroupID))
                throw new KeyNotFoundException();
            var deviceIDs = DeviceGroups.First(s => s.ID == deviceGroupID).DeviceIDs;
            return Devices.Where(s => deviceIDs.Contains(s.ID));
        }

        /// <summary>
        /// An unknown project ID throws KeyNotFoundException; which devices are returned is decided
        /// by the project's own ExtractDevice.
        /// </summary>
        public IEnumerable<Device> ExtractDevice(string projectID)
        {
            if (!Projects.Any(s => s.ID == projectID))
                throw new KeyNotFoundException();
            return Projects.First(s => s.ID == projectID).ExtractDevice(Devices);
        }

        /// <summary>
        /// Gives a comma-joined address such as "0001,P2,D5". First throws
        /// InvalidOperationException when no project lists the device ID, and the first project
        /// listing it wins.
        /// </summary>
        public string GetDeviceAddress(string deviceID)
        {
            string solutionID = Solution.ID;
            string projectID = Projects.First(s => s.DeviceIDs.Contains(deviceID)).ID;
            return string.Join(",", solutionID, projectID, deviceID);
        }

        public void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer initializer)
        {
            Devices.RegisterDeviceMemoryInitializer(initializer);
        }
    }
}
