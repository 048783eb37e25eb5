/*
 * Tests how entity lists number what they add and which change events they raise. New projects and
 * device groups take one past the highest ID and name number present. A new device gets default
 * settings, and the device list passes on information changes from the devices it holds.
 */
using System.Collections.Specialized;
using AlvaRix.Domain;
using BRIVIRIOFlux;
using Xunit;

namespace AlvaRix.Tests;

public class EntityListTests
{
    [Fact]
    public void New_projects_and_device_groups_take_the_id_after_the_last_and_the_next_free_number_in_their_name()
    {
        var projects = new ProjectList(new List<Project> { new("0007", "Project2", new()), new("0003", "Project5", new()) }, new EntityID());
        var events = new List<NotifyCollectionChangedEventArgs>();
        projects.CollectionChanged += (_, e) => events.Add(e);

        projects.Add();

        // IDs 0007 and 0003 give 0008, and names Project2 and Project5 give Project6. Both take
        // one past the highest number, not the position in the list or the lowest free number.
        Assert.Equal(("0008", "Project6"), (projects[2].ID, projects[2].Name));
        Assert.Equal(NotifyCollectionChangedAction.Add, events.Single().Action);
        Assert.Same(projects[2], events.Single().NewItems![0]);

        var fresh = new ProjectList(new EntityID());
        fresh.Add();
        fresh.Add();
        Assert.Equal(new[] { "0001 Project1", "0002 Project2" }, fresh.Select(s => s.ID + " " + s.Name));

        // The number given to EntityID sets the ID width: 2 gives "01", while the parameterless
        // form gives four digits, as in "0001".
        var groups = new DeviceGroupList(new EntityID(2));
        groups.Add();
        groups.Add();
        Assert.Equal(new[] { "01 DeviceGroup1", "02 DeviceGroup2" }, groups.Select(s => s.ID + " " + s.Name));
    }

    [Fact]
    public void A_new_device_takes_the_id_after_the_last_and_default_settings_and_devices_report_changes_of_their_information()
    {
        var creatable = new Creatable(new Dispatcher());
        var devices = new DeviceList(new List<Device> { new("0009", creatable.Create("MSD-V41U", "3.01.00", null!)) }, new EntityID(),
            new DefaultDeviceSettingsCreatable(creatable));
        var added = new List<object>();
        devices.CollectionChanged += (_, e) => added.Add(e.NewItems![0]);
        var changed = new List<object>();
        devices.ItemDeviceInformationChanged += (sender, _) => changed.Add(sender);

        devices.Add();
        devices[0].UpdateName("Hall");
        devices[1].UpdatePort(8080);

        // The added device does not copy the existing one. It gets the default model and
        // Creatable.LatestVersion from DefaultDeviceSettingsCreatable.
        Assert.Equal(("0010", "ICP-V41U", Creatable.LatestVersion), (devices[1].ID, devices[1].ProductModel, devices[1].Version));
        Assert.Equal(new object[] { devices[1] }, added);
        // Both the name and the port change are reported with the changed device as sender, in the
        // order the changes were made.
        Assert.Equal(new object[] { devices[0], devices[1] }, changed);
    }
}
