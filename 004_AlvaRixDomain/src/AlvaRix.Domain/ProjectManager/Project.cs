using System.Runtime.Serialization;

namespace AlvaRix.Domain;

/// <summary>
/// A project of a solution; DeviceIDs are the IDs of its devices.
/// </summary>
[DataContract]
public class Project
{
    [DataMember]
    public string ID { get; private set; }

    [DataMember]
    public string Name { get; private set; }

    [DataMember]
    public List<string> DeviceIDs { get; private set; }

    public event EventHandler? NameChanged;

    public Project(string id, string name, List<string> deviceIDs)
    {
        ID = id;
        Name = name;
        DeviceIDs = deviceIDs;
    }

    public IEnumerable<Device> ExtractDevice(IEnumerable<Device> devices)
    {
        return devices.Where(s => DeviceIDs.Contains(s.ID));
    }
}
