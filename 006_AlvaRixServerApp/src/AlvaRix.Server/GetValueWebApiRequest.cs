/*
 * Answers GetValue for a device. The path becomes a property name, and the first pattern that
 * claims it answers. Otherwise the value comes from the device's settings, after an optional match
 * with the device. Patterns are tried in list order, so they take precedence over the device
 * settings.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;

namespace AlvaRix.Server
{
    /// <summary>
    /// GetValue of a property of a device (path "/GetValue/property/&lt;group&gt;/&lt;name&gt;.json"): the device's
    /// information, a web application setting, the designer settings, or the device's settings. Online, the properties
    /// the device's series must match while loading are read from the device first.
    /// </summary>
    public class GetValueWebApiRequest
    {
        private GetValueWebApiRequestEntityGroup Entities { get; set; }

        private GetValueWebApiProductAndKeyPairsDependencyGroup Dependencies { get; set; }

        private List<IGetValueWebApiRequestPattern> Patterns { get; set; }

        public GetValueWebApiRequest(GetValueWebApiRequestEntityGroup entities, GetValueWebApiProductAndKeyPairsDependencyGroup dependencies)
        {
            Entities = entities;
            Dependencies = dependencies;
            Patterns = new List<IGetValueWebApiRequestPattern>
            {
                new GetValueWebApiRequestPatternAbout(),
                new GetValueWebApiRequestPatternWebAppSettings(entities.WebAppSettings),
                new GetValueWebApiRequestPatternVideoAreaDesignerSettings(entities.VideoAreaDesignerSettingsRepository),
            };
        }

        public string Result(string path, string id)
        {
            // Drops the first non-empty segment and rejoins the rest. For example,
            // "/GetValue/property/a/b.json" gives "property/a/b.json".
            var propertyName = string.Join("/", path.Split('/').Where(s => !string.IsNullOrEmpty(s)).Skip(1));
            var device = Entities.Repository.GetSolutionDevicesSettings().Devices.Search(id);

            var pattern = Patterns.FirstOrDefault(s => s.Validate(propertyName, device));
            if (pattern != null)
            {
                return pattern.Result(propertyName, device);
            }

            // Only this path reaches the match, so properties answered by a pattern never trigger
            // a read from the device.
            IfNeededMatchWithDevice(device, propertyName);
            return device.DeviceSettings.GetValueFromProprtyName(propertyName).ToString();
        }

        private void IfNeededMatchWithDevice(Device device, string propertyName)
        {
            // When offline, nothing is read and the stored settings are returned as they are.
            if (!Entities.WebAppSettings.OnlineMode)
            {
                return;
            }
            // A new loader and a new match group are built for each request.
            var loader = DeviceDataLoader.Create(device, Entities.Dispatcher, Dependencies.VideoAreaDesignService);
            var matchPatterns = Dependencies.InLoadingDeviceNeededMatchPatternGroupFactory.Create(device.DeviceSettings);
            new InLoadingDeviceNeededMatchApplier(loader, matchPatterns).Apply(device, propertyName);
        }
    }
}
