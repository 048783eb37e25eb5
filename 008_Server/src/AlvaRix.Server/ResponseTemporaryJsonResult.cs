using AlvaRix.Domain;

namespace AlvaRix.Server
{
    /// <summary>
    /// The answer to a SetValue of a property whose new JSON the series makes up at once (a ResponseTemporaryAction,
    /// e.g. property/systemsettings/initialization.json); null for any other property.
    /// </summary>
    internal class ResponseTemporaryJsonResult
    {
        private ISolutionDevicesSettingsRepository Repository { get; set; }

        private WebAppSettingList WebAppSettings { get; set; }

        private ResponseTemporaryActionGroupFactory Factory { get; set; }

        public ResponseTemporaryJsonResult(ISolutionDevicesSettingsRepository repository, WebAppSettingList webAppSettings, ResponseTemporaryActionGroupFactory factory)
        {
            Repository = repository;
            WebAppSettings = webAppSettings;
            Factory = factory;
        }

        public string Result(string path, string id, string dataString)
        {
            var propertyName = string.Join("/", path.Split('/').Where(s => !string.IsNullOrEmpty(s)).Skip(1));
            var device = Repository.GetSolutionDevicesSettings().Devices.Search(id);
            var actions = Factory.Create(device.DeviceSettings);
            if (!actions.Any(s => s.PropertyName == propertyName))
            {
                return null;
            }

            var propertyData = BRIVIRIOPropertyAPIData.Create(dataString);
            return actions.ResponseTemporary(propertyName, propertyData.Port, propertyData).ToString();
        }
    }
}
