/*
 * Read-only snapshot of one device's identity, network settings, model, firmware version, last
 * read and write times and bitmap body group. All eleven properties carry DataMember inside a
 * DataContract, so a data-contract serializer includes each of them. The setters are private, so
 * values come only from the constructors or from such a serializer.
 */
using System.Runtime.Serialization;
using AlvaRix.Utilities;
using BRIVIRIO.Utility;
using Newtonsoft.Json;

namespace AlvaRix.Domain;

[DataContract]
public class DeviceInformation
{
    [DataMember]
    public string ID { get; private set; }

    [DataMember]
    public string Name { get; private set; }

    [DataMember]
    public string MACAddress { get; private set; }

    [DataMember]
    public string IPAddress { get; private set; }

    [DataMember]
    public int Port { get; private set; }

    [DataMember]
    public string SerialNumber { get; private set; }

    [DataMember]
    public string ProductModel { get; private set; }

    [DataMember]
    public string Version { get; private set; }

    [DataMember]
    public DateTime WriteLastExecutionTime { get; private set; }

    [DataMember]
    public DateTime ReadLastExecutionTime { get; private set; }

    [DataMember]
    public SendingBitmapBodyGroup SendingBitmapBodyGroup { get; private set; }
 
    /// <summary>
    /// Sets every property except SendingBitmapBodyGroup, which stays at its default of null.
    /// </summary>
    public DeviceInformation(
        string id,
        string name,
        string mACAddress,
        string iPAddress,
        int port,
        string serialNumber,
        string productModel,
        string version,
        DateTime writeLastExecutionTime,
        DateTime readLastExecutionTime
    )
    {
        this.ID = id;
        this.Name = name;
        this.MACAddress = mACAddress;
        this.IPAddress = iPAddress;
        this.Port = port;
        this.SerialNumber = serialNumber;
        this.ProductModel = productModel;
        this.Version = version;
        this.WriteLastExecutionTime = writeLastExecutionTime;
        this.ReadLastExecutionTime = readLastExecutionTime;
    }

    /// <summary>
    /// Takes all eleven values from the device, including SendingBitmapBodyGroup; a null device
    /// throws on the first line.
    /// </summary>
    public DeviceInformation(Device device)
    {
        this.ID = device.ID;
        this.Name = device.Name;
        this.IPAddress = device.IPAddress;
        this.Port = device.Port;
        this.MACAddress = device.MACAddress;
        this.SerialNumber = device.SerialNumber;
        this.ProductModel = device.ProductModel;
        this.Version = device.Version;
        this.WriteLastExecutionTime = device.WriteLastExecutionTime;
        this.ReadLastExecutionTime = device.ReadLastExecutionTime;
        this.SendingBitmapBodyGroup = device.SendingBitmapBodyGroup;
    }
}
