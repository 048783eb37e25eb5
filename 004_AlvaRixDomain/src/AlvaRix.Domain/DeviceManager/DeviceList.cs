/*
 * Keeps devices in a private list and exposes them as an IList with CollectionChanged
 * notifications: Add for Add and Insert, Remove for Remove and RemoveAt, Reset for Clear. Each
 * device added through the constructor or Add(item) has DeviceInformationChanged and
 * ProductModelUnitProperyChanged forwarded to the list's two item events. A
 * DeviceMemoryInitializer is held here and handed to each device on Add(item), and to every
 * current device by RegisterDeviceMemoryInitializer. Devices passed to the constructor therefore
 * only get the initializer once RegisterDeviceMemoryInitializer is called. Devices added before
 * that call are handed null.
 */
using AlvaRix.Utilities;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Specialized;

namespace AlvaRix.Domain;

public class DeviceList : IList<Device>, INotifyCollectionChanged, IEntityList
{
    public Device this[int index] { get => ((IList<Device>)Devices)[index]; set => ((IList<Device>)Devices)[index] = value; }

    public int Count => ((ICollection<Device>)Devices).Count;

    public bool IsReadOnly => ((ICollection<Device>)Devices).IsReadOnly;

    private IEntityID EntityID { get; set; }

    /// <summary>
    /// Supplies the settings object for devices made by the parameterless Add.
    /// </summary>
    private IDefaultDeviceSettingsCreatable DefaultDeviceSettingsCreatable { get; set; }

    /// <summary>
    /// Null until RegisterDeviceMemoryInitializer runs.
    /// </summary>
    private DeviceMemoryInitializer DeviceMemoryInitializer { get; set; }

    /// <summary>
    /// Highest ID read as an integer, or 0 when empty; IDs "3", "10" give 10, and a non-numeric ID
    /// makes int.Parse throw.
    /// </summary>
    public int LastID
    {
        get
        {
            if (this.Devices.Count == 0)
            {
                return 0;
            }

            return this.Devices.Select((s) => int.Parse(s.ID)).Max();
        }
    }

    public event NotifyCollectionChangedEventHandler? CollectionChanged;
    public event EventHandler? ItemDeviceInformationChanged;
    public event EventHandler? ItemProductModelUnitPropertyChanged;

    private List<Device> Devices { get; set; } = new List<Device>();

    /// <summary>
    /// Both dependencies are stored before the early returns, so they are set even when the device
    /// list is null or empty. The given devices are copied into the internal list without raising
    /// CollectionChanged and without receiving a memory initializer.
    /// </summary>
    public DeviceList(List<Device> devices, IEntityID entityID, IDefaultDeviceSettingsCreatable defaultDeviceSettingsCreatable)
    {
        this.EntityID = entityID;
        this.DefaultDeviceSettingsCreatable = defaultDeviceSettingsCreatable;
        if (devices == null) { return; }
        if (devices.Count == 0) { return; }
        if (entityID == null) { return; }

        this.Devices.AddRange(devices);

        foreach (var device in devices)
        {
            device.DeviceInformationChanged += (sender, e) =>
            {
                if (this.ItemDeviceInformationChanged != null) { this.ItemDeviceInformationChanged(sender, e); }
            };

            device.ProductModelUnitProperyChanged += (sender, e) =>
            {
                if (this.ItemProductModelUnitPropertyChanged != null) { this.ItemProductModelUnitPropertyChanged(sender, e); }
            };
        }

        this.EntityID = entityID;
        this.DefaultDeviceSettingsCreatable = defaultDeviceSettingsCreatable;
    }

    public DeviceList(IEntityID entityID, IDefaultDeviceSettingsCreatable defaultDeviceSettingsCreatable)
    {
        this.EntityID = entityID;
        this.DefaultDeviceSettingsCreatable = defaultDeviceSettingsCreatable;
    }

    /// <summary>
    /// Returns the first device whose ID equals id under ordinal, case-sensitive string comparison,
    /// or null when none matches or the list is empty.
    /// </summary>
    public Device? Search(string id)
    {
        if (this.Devices.Any() == false) { return null; }
        return Devices.FirstOrDefault((s) => s.ID == id);
    }

    /// <summary>
    /// Creates a device with a new ID, default settings and fixed literal values, then routes it
    /// through Add(item). That way it receives the memory initializer, event forwarding and an Add
    /// notification.
    /// </summary>
    public void Add()
    {
        Device device = new Device(
                    this.EntityID.NewID(this),
                    this.DefaultDeviceSettingsCreatable.CreateDefault(),
                    "",
                    "",
                    "192.168.1.199",
                    80,
                    "");

        this.Add(device);
    }

    public void Add(Device item)
    {
        ((ICollection<Device>)Devices).Add(item);
        // Passes the stored initializer, which is null if RegisterDeviceMemoryInitializer has not
        // been called yet.
        item.RegisterDeviceMemoryInitializer(this.DeviceMemoryInitializer);

        item.DeviceInformationChanged += (sender, e) =>
        {
            if (this.ItemDeviceInformationChanged != null) { this.ItemDeviceInformationChanged(sender, e); }
        };

        item.ProductModelUnitProperyChanged += (sender, e) =>
        {
            if (this.ItemProductModelUnitPropertyChanged != null) { this.ItemProductModelUnitPropertyChanged(sender, e); }
        };

        // Raised only when a handler is attached, after the device is already in the list.
        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }
    }

    public void Clear()
    {
        ((ICollection<Device>)Devices).Clear();

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public bool Contains(Device item)
    {
        return ((ICollection<Device>)Devices).Contains(item);
    }

    public void CopyTo(Device[] array, int arrayIndex)
    {
        ((ICollection<Device>)Devices).CopyTo(array, arrayIndex);
    }

    public IEnumerator<Device> GetEnumerator()
    {
        return ((IEnumerable<Device>)Devices).GetEnumerator();
    }

    public int IndexOf(Device item)
    {
        return ((IList<Device>)Devices).IndexOf(item);
    }

    public void Insert(int index, Device item)
    {
        ((IList<Device>)Devices).Insert(index, item);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }
    }

    public bool Remove(Device item)
    {
        bool result = ((ICollection<Device>)Devices).Remove(item);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
        }

        return result;
    }

    public void RemoveAt(int index)
    {
        // Read before removal so the notification carries the removed device; an out-of-range
        // index throws before the list changes.
        var result = this.Devices[index];
        ((IList<Device>)Devices).RemoveAt(index);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, result));
        }
    }

    /// <summary>
    /// Stores the initializer for devices added later and pushes it to every device held now;
    /// calling again replaces it on all of them.
    /// </summary>
    public void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer initializer)
    {
        this.DeviceMemoryInitializer = initializer;
        foreach (var device in this.Devices)
        {
            device.RegisterDeviceMemoryInitializer(initializer);
        }
    }

    IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)Devices).GetEnumerator();
}
