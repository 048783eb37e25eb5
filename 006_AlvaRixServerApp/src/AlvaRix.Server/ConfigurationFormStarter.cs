/*
 * Builds a ConfigurationController from services over the shared WebAppObject, pairs it with
 * localized message texts and shows the configuration form modally. Most of the device-related
 * services are built over the same SolutionDevicesSettingsRepository instance, and the start and
 * shutdown callbacks reach the controller only through DeviceSettingsBrowserService.
 */
using PelviVo.Forms;
using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using Properties = AlvaRix.Server.Properties;

namespace AlvaRix.Server;

internal class ConfigurationFormStarter
{
    public void Start(
        WebAppObject webAppObject,
        Action startServerAction,
        Action shutdownAction)
    {
        // Start does not return until the user closes the form, because ShowDialog blocks the
        // calling thread.
        var controller = GetConfigurationController(webAppObject, startServerAction, shutdownAction);
        var message = GetConfigurationFormMessage();
        (new ConfigurationForm(controller, webAppObject.Firmwares, message)).ShowDialog();
    }
    private ConfigurationController GetConfigurationController
        (
            WebAppObject webAppObject,
            Action startServerAction,
            Action shutdownAction
        )
    {
        var deviceIDListService = new DeviceIDListService(webAppObject.SolutionDevicesSettingsRepository);
        var deviceQuery = new DeviceQuery(webAppObject.SolutionDevicesSettingsRepository);
        var deviceUpdater = new DeviceUpdater(webAppObject.SolutionDevicesSettingsRepository);
        // This query and the pattern query below receive the same OptionConnectorsReader instance
        // held by this starter.
        var optionConnectorInformationGroupQuery = new OptionConnectorInformationGroupQuery(webAppObject.SolutionDevicesSettingsRepository, OptionConnectorsReader);
        var optionPatternInformationGroupQuery = new OptionPatternInformationGroupQuery(webAppObject.SolutionDevicesSettingsRepository, OptionConnectorsReader);
        var optionConnectorGroupQuery = OptionConnectorGroupQueryFactory.Creatte(webAppObject);
        var solutionFileService = SolutionFileServiceFactory.Create(webAppObject);
        var userSettingsService = new UserSettingsService(webAppObject.UserSettingsRepository);
        var deviceSettingsBrowserService = new DeviceSettingsBrowserService(userSettingsService, startServerAction, shutdownAction);
        return new ConfigurationController(
            deviceIDListService, deviceQuery, deviceUpdater, optionConnectorInformationGroupQuery,
            optionPatternInformationGroupQuery, optionConnectorGroupQuery, solutionFileService,
            userSettingsService, deviceSettingsBrowserService);
    }
    /// <summary>
    /// The five resource strings are passed by position, so their order must match the
    /// ConfigurationFormMessage constructor parameters.
    /// </summary>
    private ConfigurationFormMessage GetConfigurationFormMessage()
    {
        return new ConfigurationFormMessage(
            Properties.Resources.SystemName,
            Properties.Resources.CompleteLoadMessage,
            Properties.Resources.CompleteSaveMessage,
            Properties.Resources.LoadFileError,
            Properties.Resources.IllegalValue);
    }
    /// <summary>
    /// Initialized when the starter is constructed, so it already exists when
    /// GetConfigurationController runs; each new starter gets its own reader.
    /// </summary>
    private OptionConnectorsReader OptionConnectorsReader { get; set; } = new OptionConnectorsReader();
}
