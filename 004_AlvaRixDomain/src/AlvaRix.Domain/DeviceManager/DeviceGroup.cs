using System.Runtime.Serialization;

namespace AlvaRix.Domain;

/// <summary>
/// A group of devices; DeviceIDs are the IDs of its devices.
/// </summary>
[DataContract]
public class DeviceGroup
{
    [DataMember]
    public string ID { get; private set; }

    [DataMember]
    public string Name { get; private set; }

    [DataMember]
    public List<string> DeviceIDs { get; private set; }

    public event EventHandler? NameChanged;

    public DeviceGroup(string id, string name, List<string> deviceIDs)
    {
        ID = id;
        Name = name;
        DeviceIDs = deviceIDs;
    }
}
