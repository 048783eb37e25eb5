/*
 * Saves and reloads a solution folder built from a test source of device settings that gives every
 * model the same inline properties. The test changes a device's name, its address and one property
 * through the dispatcher, then saves. It checks that the file on disk is encrypted and that
 * properties the unit lacks are left out, then loads the folder back into new device objects.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using BRIVIRIO.Product;
using BRIVIRIOFlux;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlvaRix.Tests;

/// <summary>The test's own source of device settings: every model has the properties the tests give.</summary>
internal sealed class Creatable(Dispatcher dispatcher, params (string, string)[] properties) : IProductModelUnitCreatable
{
    internal const string LatestVersion = "1.20";

    /// <summary>
    /// The option connectors argument is not used, so every unit gets the same properties.
    /// </summary>
    public ProductModelUnit Create(string model, string version, OptionConnectorGroup optionConnectors) => Devices.Unit(dispatcher, model, version, properties);

    public ProductModelUnit CreateLatestVersion(string model, OptionConnectorGroup optionConnectors) => Create(model, LatestVersion, optionConnectors);
}

public class SolutionFolderTests
{
    [Fact]
    public void A_saved_solution_loads_back_with_its_device_and_changed_property_values_kept_encrypted()
    {
        const string menu = "property/systemsettings/advanced_menu.json";
        var dispatcher = new Dispatcher();
        var folder = Path.Combine(Path.GetTempPath(), "alvarix-" + Guid.NewGuid().ToString("N"));
        var repository = Devices.Repository(folder, dispatcher, (menu, "{'Data':[{'id':'ADVANCED_MENU_OFF'},{'id':'ADVANCED_MENU_ON'}],'Param':[{'Current':0}]}"));
        var device = repository.GetSolutionDevicesSettings().Devices.Single();
        device.UpdateName("Hall");
        device.UpdateIPAddress("127.0.0.2");
        // Dispatching on the device's id and the property path sets the menu's Current to 1, which
        // the saved file is then checked for.
        dispatcher.Dispatch(device.ProductID + "," + menu, JObject.Parse("{'Data':[{'id':'ADVANCED_MENU_OFF'},{'id':'ADVANCED_MENU_ON'}],'Param':[{'Current':1}]}"));

        try
        {
            repository.Save();
            // Devices are stored three folder levels deep under 0001, with each property in a
            // subfolder named after it.
            var deviceFolder = Path.Combine(folder, "0001", "0001", "0001");
            var saved = File.ReadAllText(Path.Combine(deviceFolder, "systemsettings", "advanced_menu.json"));
            Assert.Equal(1, (int)JObject.Parse(IDKAESCryption.Decrypt(saved))["Param"]![0]!["Current"]!);
            // The raw text has no readable Param key, while its decrypted form does.
            Assert.DoesNotContain("Param", saved);
            // outputsettings/port.json is not among the unit's properties and gets no file.
            Assert.False(File.Exists(Path.Combine(deviceFolder, "outputsettings", "port.json")));

            // Loading happens before finally deletes the folder, so the checks below read the
            // loaded state from memory.
            repository.Load(Path.Combine(folder, "0001"));
        }
        finally { Directory.Delete(folder, true); }

        var loaded = repository.GetSolutionDevicesSettings();
        var again = loaded.Devices.Single();
        Assert.NotSame(device, again);
        Assert.Equal(("0001", "Hall", "127.0.0.2", "ICP-V41U", Creatable.LatestVersion), (again.ID, again.Name, again.IPAddress, again.ProductModel, again.Version));
        Assert.Equal(1, (int)Devices.Value(again.DeviceSettings, menu)["Param"]![0]!["Current"]!);
        Assert.Equal(("Solution1", "Project1"), (loaded.Solution.Name, loaded.Projects.Single().Name));
        Assert.Equal(new[] { again }, loaded.ExtractDevice(loaded.Projects.Single().ID));
    }
}
