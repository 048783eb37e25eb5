/*
 * Keeps one ConnectionDestinationInfoStore per device listed in the solution device settings, and
 * exposes them for enumeration and for lookup by device ID. The constructor fills the list from
 * the repository. It rebuilds the list whenever the repository raises Updated, which replaces
 * every store and so drops any login, session, version or property data held in the old ones. It
 * also gives AddHandlerToSolutionSettings to the event register, so that changes to a settings
 * object's device list are mirrored store by store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain;

public class ConnectionDestinationInfoStoreGroup : IEnumerable<ConnectionDestinationInfoStore>
{
    private ISolutionDevicesSettingsRepository Repository { get; set; }
    private ISolutionDevicesSettingsEventRegister SolutionDevicesSettingsEventRegister { get; set; }

    public ConnectionDestinationInfoStore this[string deviceID]
    {
        get
        {
            // Lookup is by DeviceID. An absent ID throws KeyNotFoundException, and if several
            // stores share an ID, the first one in list order is returned.
            if (!Stores.Any(s => s.DeviceID == deviceID)) throw new KeyNotFoundException();
            return Stores.First(s => s.DeviceID == deviceID);
        }
    }
    
    /// <summary>
    /// Order follows the Devices order at the last rebuild, with stores added by change events
    /// appended at the end.
    /// </summary>
    private List<ConnectionDestinationInfoStore> Stores { get; set; } = new ();

    public ConnectionDestinationInfoStoreGroup(
        ISolutionDevicesSettingsRepository repository,
        ISolutionDevicesSettingsEventRegister eventRegister)
    {
        Repository = repository;
        SolutionDevicesSettingsEventRegister = eventRegister;

        // Repositoryの更新通知を受け取るイベントハンドラを登録する
        Repository.Updated += (sender, e) =>
        {
            // Re-reads the settings, so every store becomes a new instance with only its DeviceID
            // set.
            InitStores(Repository.GetSolutionDevicesSettings());
        };

        // Hands the handler installer to the register, which supplies the SolutionDevicesSettings
        // whose DevicesItemChanged event is then watched.
        SolutionDevicesSettingsEventRegister.AddEventRegisterAction(AddHandlerToSolutionSettings);

        // 初期化
        InitStores(Repository.GetSolutionDevicesSettings());
    }

    private void InitStores(SolutionDevicesSettings solutionDevicesSettings)
    {
        // 初期化
        Stores.Clear();
        // The list is cleared first, so settings with no devices leave the group empty instead of
        // keeping the old stores.
        foreach (var device in solutionDevicesSettings.Devices)
        {
            Stores.Add(new ConnectionDestinationInfoStore(device.ID));
        }
    }

    private void AddHandlerToSolutionSettings(SolutionDevicesSettings solutionDevicesSettings)
    {
        // データが変更された時のイベントハンドラを登録する
        solutionDevicesSettings.DevicesItemChanged += (sender, e) =>
        {
            // The cast expects collection-change arguments, and each case below reads only the
            // first element of NewItems or OldItems.
            var eventArgs = (System.Collections.Specialized.NotifyCollectionChangedEventArgs)e;
            Device oldItem = null;
            Device newItem = null;
            switch (eventArgs.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    newItem = eventArgs.NewItems[0] as Device;
                    this.Add(new ConnectionDestinationInfoStore(newItem.ID));
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    oldItem = eventArgs.OldItems[0] as Device;
                    // If no store has the removed ID, FirstOrDefault yields null and
                    // List.Remove(null) returns false, leaving the list unchanged.
                    this.Remove(Stores.FirstOrDefault(s => s.DeviceID == oldItem.ID));
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    oldItem = eventArgs.OldItems[0] as Device;
                    newItem = eventArgs.NewItems[0] as Device;
                    // Replace drops the old store and appends a fresh one, so state kept for the
                    // old entry is not carried over even when the ID is the same.
                    this.Remove(Stores.FirstOrDefault(s => s.DeviceID == oldItem.ID));
                    this.Add(new ConnectionDestinationInfoStore(newItem.ID));
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    InitStores(solutionDevicesSettings);
                    break;
                default:
                    // Move and any other action end here.
                    throw new NotImplementedException();
            }

        };
    }

    public bool Contains(ConnectionDestinationInfoStore item)
    {
        // The store class overrides no Equals, so this matches only the same instance, not another
        // store with an equal DeviceID.
        return ((ICollection<ConnectionDestinationInfoStore>)Stores).Contains(item);
    }

    public IEnumerator<ConnectionDestinationInfoStore> GetEnumerator()
    {
        return ((IEnumerable<ConnectionDestinationInfoStore>)Stores).GetEnumerator();
    }

    private void CopyTo(ConnectionDestinationInfoStore[] array, int arrayIndex)
    {
        ((ICollection<ConnectionDestinationInfoStore>)Stores).CopyTo(array, arrayIndex);
    }

    public int IndexOf(ConnectionDestinationInfoStore item)
    {
        return ((IList<ConnectionDestinationInfoStore>)Stores).IndexOf(item);
    }

    private void Add(ConnectionDestinationInfoStore item)
    {
        ((ICollection<ConnectionDestinationInfoStore>)Stores).Add(item);
    }

    private void Clear()
    {
        ((ICollection<ConnectionDestinationInfoStore>)Stores).Clear();
    }

    private bool Remove(ConnectionDestinationInfoStore item)
    {
        return ((ICollection<ConnectionDestinationInfoStore>)Stores).Remove(item);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((System.Collections.IEnumerable)Stores).GetEnumerator();
    }
}
