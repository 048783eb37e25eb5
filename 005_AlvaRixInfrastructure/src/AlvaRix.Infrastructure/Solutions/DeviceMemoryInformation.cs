using System.Runtime.Serialization;

namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// What a saved device memory keeps beside its settings (saveMemoryInfo.txt).
    /// </summary>
    [DataContract]
    public class DeviceMemoryInformation
    {
        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public object Tag { get; private set; }

        public DeviceMemoryInformation(string name, object tag)
        {
            Name = name;
            Tag = tag;
        }
    }
}
