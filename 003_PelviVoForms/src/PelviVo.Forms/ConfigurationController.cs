using AlvaRix.Domain;
using AlvaRix.Application;
using AlvaRix.Infrastructure;

namespace PelviVo.Forms
{
    /// <summary>
    /// Forwards form requests to the application services; every device operation targets the ID
    /// returned by DeviceID.
    /// </summary>
    public class ConfigurationController : IConfigurationController
    {
        private DeviceIDListService DeviceIDListService { get; set; }
        private IDeviceQuery DeviceQuery { get; set; }
        private IDeviceUpdater DeviceUpdater { get; set; }
        private OptionConnectorInformationGroupQuery OptionConnectorInformationGroupQuery { get; set; }
        private OptionPatternInformationGroupQuery OptionPatternInformationGroupQuery { get; set; }
        private OptionConnectorGroupQuery OptionConnectorGroupQuery { get; set; }
        private SolutionFileService SolutionFileService { get; set; }
        private UserSettingsService UserSettingsService { get; set; }
        private DeviceSettingsBrowserService DeviceSettingsBrowserService { get; set; }

        /// <summary>
        /// Re-read on each access, so a change to the ID list shows up on the next call. First()
        /// throws InvalidOperationException when the list is empty.
        /// </summary>
        private string DeviceID
        {
            get
            {
                return DeviceIDListService.GetList().First();
            }
        }

        public ConfigurationController(DeviceIDListService deviceIDListService, IDeviceQuery deviceQuery, IDeviceUpdater deviceUpdater, OptionConnectorInformationGroupQuery optionConnectorInformationGroupQuery, OptionPatternInformationGroupQuery optionPatternInformationGroupQuery, OptionConnectorGroupQuery optionConnectorGroupQuery, SolutionFileService solutionFileService, UserSettingsService userSettingsService, DeviceSettingsBrowserService deviceSettingsBrowserService)
        {
            DeviceIDListService = deviceIDListService;
            DeviceQuery = deviceQuery;
            DeviceUpdater = deviceUpdater;
            OptionConnectorInformationGroupQuery = optionConnectorInformationGroupQuery;
            OptionPatternInformationGroupQuery = optionPatternInformationGroupQuery;
            OptionConnectorGroupQuery = optionConnectorGroupQuery;
            SolutionFileService = solutionFileService;
            UserSettingsService = userSettingsService;
            DeviceSettingsBrowserService = deviceSettingsBrowserService;
        }

        public Device GetDevice()
        {
            return DeviceQuery.GetDevice(DeviceID);
        }

        public int GetLocalhostServerPort()
        {
            return UserSettingsService.GetLocalhostServerPort();
        }

        public OptionConnectorKeyGroup GetOptionConnectorInformationGroup(string model)
        {
            return OptionConnectorInformationGroupQuery.GetOptionConnectorInformationGroup(model);
        }

        public OptionPatternInformationGroup GetOptionPatternInformationGroup(string model)
        {
            return OptionPatternInformationGroupQuery.GetOptionConnectorInformationGroup(model);
        }

        public OptionConnectorGroup GetOptionConnectors()
        {
            return OptionConnectorGroupQuery.GetOptionConnectorGroup(DeviceID);
        }

        public void ChangeNameOfDevice(string name)
        {
            DeviceUpdater.UpdateName(DeviceID, name);
        }

        public void ChangeTargetFirmwareOfDevice(string model, string version)
        {
            // Validation runs before the update, so if it throws, the target firmware is left
            // unchanged.
            var validater = new ModelSeriesWebPagesDirectoryValidater();
            var lastModel = GetLastProduct();

            validater.ValidateProduct(lastModel, model);

            // Option connectors are passed as null here, whereas OpenBrowserForDeviceSettings
            // passes the caller's group.
            DeviceUpdater.UpdateTargetFirmware(
                DeviceID,
                model,
                version,
                null
            );
        }

        public void LoadFileOfDevice(Action? completeLoadAction = null, Action? errorAction = null)
        {
            SolutionFileService.OpenFile(completeLoadAction, errorAction);
        }

        public void SaveFileOfDevice(Action? completeSaveAction = null, Action? errorAction = null)
        {
            SolutionFileService.SaveFile(completeSaveAction, errorAction);
        }

        public void ChangePortOfLocalhost(decimal port)
        {
            // The decimal-to-int cast drops the fractional part (8080.9 becomes 8080) and throws
            // OverflowException outside the int range.
            UserSettingsService.ChangeLocalhostServerPort((int)port);
        }

        public string GetLastProduct()
        {
            return UserSettingsService.GetLastProduct();
        }

        public void OpenBrowserForDeviceSettings(string model, string version, OptionConnectorGroup? optionConnectors = null)
        {
            var validater = new ModelSeriesWebPagesDirectoryValidater();
            var lastModel = GetLastProduct();
            // True when the validator rejects the new model against the previous one. It must be
            // computed before ChangeLastProduct below, or it would compare the model with itself.
            var isCompleteUpdateProduct = !validater.ValidateProduct(model, lastModel);

            DeviceUpdater.UpdateTargetFirmware(
                DeviceID,
                model,
                version,
                optionConnectors
            );

            // Recorded after the firmware update and before the browser opens, so the next call
            // compares against this model.
            UserSettingsService.ChangeLastProduct(model);

            DeviceSettingsBrowserService.OpenBrowser(DeviceID, model, isCompleteUpdateProduct);
        }

        public void StartServer()
        {
            DeviceSettingsBrowserService.StartServer();
        }
    }
}
