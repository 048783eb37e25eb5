/*
 * Keeps device groups in a private list and exposes them as an IList with change notifications.
 * Add and Insert raise CollectionChanged with an Add action, Remove and RemoveAt raise Remove, and
 * Clear raises Reset. Every group taken in by the constructor or by Add(item) has its NameChanged
 * forwarded to ItemNameChanged. The parameterless Add gets an ID from the IEntityID, passing this
 * list to it, and a name from GetNewName, so the numbering of new groups depends on the IDs and
 * names already held.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Timers;

namespace AlvaRix.Domain;

public class DeviceGroupList : IList<DeviceGroup>, INotifyCollectionChanged, IEntityList
{
    public DeviceGroup this[int index] { get => ((IList<DeviceGroup>)DeviceGroups)[index]; set => ((IList<DeviceGroup>)DeviceGroups)[index] = value; }

    public int Count => ((ICollection<DeviceGroup>)DeviceGroups).Count;

    public bool IsReadOnly => ((ICollection<DeviceGroup>)DeviceGroups).IsReadOnly;

    private IEntityID EntityID { get; set; }     

    /// <summary>
    /// Highest ID read as an integer, or 0 when the list is empty; for IDs "1", "4", "2" it returns
    /// 4. An ID that is not a decimal integer makes int.Parse throw.
    /// </summary>
    public int LastID
    {
        get
        {
            if (this.DeviceGroups.Count == 0)
            {
                return 0;
            }

            return this.DeviceGroups.Select((s) => int.Parse(s.ID)).Max();
        }
    }

    public event NotifyCollectionChangedEventHandler? CollectionChanged;
    public event EventHandler? ItemNameChanged;

    /// <summary>
    /// Private so that changes go through this class's methods, which raise the events.
    /// </summary>
    private List<DeviceGroup> DeviceGroups { get; set; } = new List<DeviceGroup>();
    
    /// <summary>
    /// EntityID is stored before the early returns, so it is set even when the list is null or
    /// empty and the collection stays empty. The given list's items are copied into the internal
    /// list; the list object itself is not kept. No CollectionChanged is raised here because nobody
    /// can have subscribed yet.
    /// </summary>
    public DeviceGroupList(List<DeviceGroup> deviceGroups, IEntityID entityID)
    {
        this.EntityID = entityID;
        if (deviceGroups == null) { return; }
        if (deviceGroups.Count == 0) { return; }
        if (entityID == null) { return; }

        this.DeviceGroups.AddRange(deviceGroups);

        foreach(var deviceGroup in deviceGroups)
        {
            // The sender passed on is the renamed group, so subscribers can tell which item
            // changed.
            deviceGroup.NameChanged += (sender, e) =>
            {
                if (this.ItemNameChanged != null)
                {
                    this.ItemNameChanged(sender, e);
                }
            };
        }

        this.EntityID = entityID;
    }

    public DeviceGroupList(IEntityID entityID)
    {
        this.EntityID = entityID;
    }

    /// <summary>
    /// Builds a group with a new ID, a generated name and an empty string list, then goes through
    /// Add(item) so the rename forwarding and the Add notification happen as for any other item.
    /// </summary>
    public void Add()
    {
        var id = this.EntityID.NewID(this);
        var name = this.GetNewName();
        var deviceGroup = new DeviceGroup(id, name, new List<string>());
        this.Add(deviceGroup);
    }

    public void Add(DeviceGroup item)
    {
        ((ICollection<DeviceGroup>)DeviceGroups).Add(item);

        item.NameChanged += (sender, e) =>
        {
            if (this.ItemNameChanged != null)
            {
                this.ItemNameChanged(sender, e);
            }
        };

        // Raised only when at least one handler is attached.
        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this, 
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }
    }

    public void Clear()
    {
        ((ICollection<DeviceGroup>)DeviceGroups).Clear();

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public bool Contains(DeviceGroup item)
    {
        return ((ICollection<DeviceGroup>)DeviceGroups).Contains(item);
    }

    public void CopyTo(DeviceGroup[] array, int arrayIndex)
    {
        ((ICollection<DeviceGroup>)DeviceGroups).CopyTo(array, arrayIndex);
    }

    public IEnumerator<DeviceGroup> GetEnumerator()
    {
        return ((IEnumerable<DeviceGroup>)DeviceGroups).GetEnumerator();
    }

    public int IndexOf(DeviceGroup item)
    {
        return ((IList<DeviceGroup>)DeviceGroups).IndexOf(item);
    }

    public void Insert(int index, DeviceGroup item)
    {
        ((IList<DeviceGroup>)DeviceGroups).Insert(index, item);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }
    }

    public bool Remove(DeviceGroup item)
    {
        bool result = ((ICollection<DeviceGroup>)DeviceGroups).Remove(item);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
        }

        return result;
    }

    public void RemoveAt(int index)
    {
        // The item is read before removal so the Remove notification can carry it; an out-of-range
        // index throws here, before anything changes.
        var result = this.DeviceGroups[index];
        ((IList<DeviceGroup>)DeviceGroups).RemoveAt(index);

        if (this.CollectionChanged != null)
        {
            this.CollectionChanged(this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, result));
        }
    }

    /// <summary>
    /// Finds the largest number in names containing "DeviceGroup" followed by digits and adds one:
    /// "DeviceGroup2", "Lobby", "DeviceGroup7" give "DeviceGroup8". The pattern is not anchored, so
    /// "MyDeviceGroup3x" counts as 3. When no name matches, DefaultIfEmpty(0) gives "DeviceGroup1",
    /// and digits too large for int make int.Parse throw.
    /// </summary>
    private string GetNewName()
    {
        // An empty list yields "DeviceGroup1", the same result the matching path gives when
        // nothing matches.
        if (this.DeviceGroups.Count == 0)
        {
            return "DeviceGroup" + 1.ToString();
        }

        var number = DeviceGroups
            .Where((s) => Regex.IsMatch(s.Name, "DeviceGroup[0-9]+"))
            .Select((s) => int.Parse(Regex.Match(s.Name, "DeviceGroup[0-9]+").Value.Replace("DeviceGroup", "")))
            .DefaultIfEmpty(0)
            .Max() + 1;

        return "DeviceGroup" + number.ToString();
    }

    IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)DeviceGroups).GetEnumerator();
}
