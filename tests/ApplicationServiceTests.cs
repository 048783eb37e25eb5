/*
 * Tests the device, option and solution-file services over a repository built from port JSON. The
 * device tests cover renaming and changing the target firmware, and the option tests read slots
 * and boards from a JSON file. The solution-file tests save a folder and open it again, both
 * offline and online. Small in-memory fakes replace the settings file, the option file and the
 * progress-bar starters. The starters and the folder chooser record into one shared list, so a
 * test can check the order of calls.
 */
using AlvaRix.Application;
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using AlvaRix.Server;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>The application layer as ConfigurationFormStarter joins it, over the real repositories.</summary>
public class ApplicationServiceTests
{
    /// <summary>
    /// Keeps only the last saved settings in memory; Load before any Save hands back null.
    /// </summary>
    internal sealed class UserSettingsFile : IUserSettingsDirectory
    {
        internal UserSettings? Saved;

        public UserSettings Load() => Saved!;

        /// <summary>
        /// Stores a new UserSettings whose first value is fixed to "1", with the other three copied
        /// from the given settings.
        /// </summary>
        public void Save(UserSettings userSettings) => Saved = new UserSettings("1", userSettings.LocalhostServerPort, userSettings.DestinationDirectory, userSettings.LastProduct);
    }

    /// <summary>
    /// Parses the given JSON again on each Read and returns it as a dynamic JObject.
    /// </summary>
    private sealed class OptionConnectorsFile(string json) : IOptionConnectorsReader
    {
        public dynamic Read() => JObject.Parse(json);
    }

    /// <summary>
    /// One fake serves both starter interfaces, so write and read starts land in one list in the
    /// order they are called.
    /// </summary>
    private sealed class Starters(List<string> steps) : IWithProgressBarWriteToDeviceStarter, IWithProgressBarReadFromToDeviceStarter
    {
        public void StartWriteToDevice(string id) => steps.Add("write " + id);

        public void StartReadfromDevice(string id) => steps.Add("read " + id);
    }

    /// <summary>
    /// Builds port.json text with one PortType holding one Port per pattern, with ids port0, port1
    /// and so on. For example, Ports(0, 1) gives two ports with patterns 0 and 1.
    /// </summary>
    private static string Ports(params int[] patterns) =>
        new JObject { ["PortType"] = new JArray(new JObject { ["Port"] = new JArray(patterns.Select((s, i) => new JObject { ["id"] = "port" + i, ["pattern"] = s })) }) }.ToString();

    /// <summary>
    /// Six input ports with only the last at pattern 1, and four output ports with the second and
    /// fourth at pattern 1. The test at 239 expects this repository to hold the one device 0001.
    /// </summary>
    private static SolutionDevicesSettingsRepository Repository() => Devices.Repository("", new Dispatcher(),
        ("property/inputsettings/port.json", Ports(0, 0, 0, 0, 0, 1)), ("property/outputsettings/port.json", Ports(0, 1, 0, 1)));

    [Fact]
    public void DeviceUpdater_renames_and_gives_new_settings_only_for_another_firmware_or_other_option_boards()
    {
        var repository = Repository();
        var query = new DeviceQuery(repository);
        var updater = new DeviceUpdater(repository);
        var options = new OptionConnectorGroupQuery(query, Devices.Get<OptionServiceFactory>());
        var device = query.GetDevice("0001");
        Assert.Equal(new[] { "0001" }, new DeviceIDListService(repository).GetList());
        // Before a target firmware is set, the device has no option connector group.
        Assert.Null(options.GetOptionConnectorGroup("0001"));

        updater.UpdateName("0001", "Hall");
        updater.UpdateTargetFirmware("0001", "MSD-V62", Creatable.LatestVersion, null);

        // The device was fetched before the update, so its ProductModel shows the update reaches
        // the object the query already handed out.
        Assert.Equal(("Hall", "MSD-V62"), (query.GetDevice("0001").Name, device.ProductModel));
        var settings = device.DeviceSettings;
        var fitted = options.GetOptionConnectorGroup("0001");
        // The same firmware with the group already fitted keeps the very same settings object.
        updater.UpdateTargetFirmware("0001", "MSD-V62", Creatable.LatestVersion, fitted);
        Assert.Same(settings, device.DeviceSettings);

        // Swaps every input slot's board: HDBaseT becomes SDVoE, and any other board becomes
        // HDBaseT. Output slots are left as they are.
        var otherInput = fitted.Select(s => s.Type == OptionConnectorType.In
            ? new OptionConnector(s.Type, s.Number, s.BoardModel == OptionConnectorBoardModel.HDBaseT ? OptionConnectorBoardModel.SDVoE : OptionConnectorBoardModel.HDBaseT) : s);
        updater.UpdateTargetFirmware("0001", "MSD-V62", Creatable.LatestVersion, new OptionConnectorGroup(otherInput.ToList()));
        Assert.NotSame(settings, device.DeviceSettings);
    }

    [Fact]
    public void Option_queries_give_the_slots_and_boards_of_an_MSD_V6_model_and_nothing_for_a_model_without_options()
    {
        // One model with an input slot numbered 6 and two output slots. The Patterns entries list
        // the boards allowed on each side.
        var file = new OptionConnectorsFile("{'Options':[{'Product':'MSD-V62','Connectors':[{'Type':'In','Number':6},{'Type':'Out','Number':1},{'Type':'Out','Number':2}]," +
            "'Patterns':[{'Type':'In','Models':['None','HDBaseT']},{'Type':'Out','Models':['None','SDVoE']}]}]}");
        var slots = new OptionConnectorInformationGroupQuery(null!, file);
        var boards = new OptionPatternInformationGroupQuery(null!, file);

        var msdV62 = slots.GetOptionConnectorInformationGroup("MSD-V62");
        // One In entry and two Out entries give counts 1 and 2, and GetMax is expected to be 2
        // here, not the input Number 6.
        Assert.Equal((1, 2, 2), (msdV62.GetInputCount(), msdV62.GetOutputCount(), msdV62.GetMax()));
        Assert.Equal(new[] { OptionConnectorBoardModel.None, OptionConnectorBoardModel.SDVoE }, boards.GetOptionConnectorInformationGroup("MSD-V62").GetOutput().ModelPatterns);
        // A model missing from the file gives an IsNothing slot group and an empty board list.
        Assert.True(slots.GetOptionConnectorInformationGroup("ICP-V41U").IsNothing);
        Assert.Empty(boards.GetOptionConnectorInformationGroup("ICP-V41U"));
    }

    [Fact]
    public void SolutionFileService_saves_to_the_chosen_folder_and_opens_it_again_and_reports_a_folder_it_cannot_open()
    {
        // A fresh folder name per run keeps runs apart; the finally block deletes it.
        var folder = Path.Combine(Path.GetTempPath(), "alvarix-" + Guid.NewGuid().ToString("N"));
        var repository = Repository();
        // Current 0 is the mode this test calls offline, and no starters are passed.
        var offline = new WebAppSettingList(new List<WebAppSetting> { new("property/webappsettings/application_mode.json", JObject.Parse("{'Param':[{'Current':0}]}")) });
        var chosen = folder;
        // The chooser reads chosen at each call, so changing chosen between calls picks the next
        // folder; null stands for no choice.
        var service = new SolutionFileService(repository, offline, null!, null!, () => chosen);
        var results = new List<string>();
        new DeviceUpdater(repository).UpdateName("0001", "Hall");
        try
        {
            // The later open of folder/0001 shows the save writes a subfolder named after the
            // device id.
            service.SaveFile(() => results.Add("saved"), () => results.Add("error"));
            // The device is renamed after saving, so the open can show the saved name coming back.
            new DeviceUpdater(repository).UpdateName("0001", "Stage");
            chosen = Path.Combine(folder, "0001");
            service.OpenFile(() => results.Add("loaded"), () => results.Add("error"));
            // A folder that does not exist gives the error callback. A null choice calls neither
            // callback, which is why only three results are expected.
            chosen = Path.Combine(folder, "none");
            service.OpenFile(() => results.Add("loaded"), () => results.Add("error"));
            chosen = null;
            service.OpenFile(() => results.Add("loaded"), () => results.Add("error"));
        }
        finally { Directory.Delete(folder, true); }

        Assert.Equal(new[] { "saved", "loaded", "error" }, results);
        // Opening the saved folder put back Hall in place of Stage.
        Assert.Equal("Hall", new DeviceQuery(repository).GetDevice("0001").Name);
    }

    [Fact]
    public void Online_SolutionFileService_reads_the_devices_before_saving_and_writes_them_after_opening()
    {
        var folder = Path.Combine(Path.GetTempPath(), "alvarix-" + Guid.NewGuid().ToString("N"));
        // The queue hands the chooser the save folder first, then the device subfolder to open.
        var chosen = new Queue<string>(new[] { folder, Path.Combine(folder, "0001") });
        var steps = new List<string>();
        var online = new WebAppSettingList(new List<WebAppSetting> { new("property/webappsettings/application_mode.json", JObject.Parse("{'Param':[{'Current':1}]}")) });
        // Both starter fakes and the chooser share steps; the chooser logs "folder" before it
        // returns.
        var service = new SolutionFileService(Repository(), online, new Starters(steps), new Starters(steps), () => { steps.Add("folder"); return chosen.Dequeue(); });
        try
        {
            service.SaveFile(() => steps.Add("saved"));
            service.OpenFile(() => steps.Add("opened"));
        }
        finally { Directory.Delete(folder, true); }

        // When online, the device is read before the folder is chosen for saving. On opening, the
        // folder is chosen first, then the device is written, then the opened callback runs.
        Assert.Equal(new[] { "read 0001", "folder", "saved", "folder", "write 0001", "opened" }, steps);
    }
}
