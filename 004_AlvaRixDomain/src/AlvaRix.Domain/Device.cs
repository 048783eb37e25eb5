/*
 * Holds one networked device's identity, addresses and port, its product model settings, its
 * bitmap body data and three memory groups keyed by DeviceMemoryType. Each Update method assigns
 * one value and then raises DeviceInformationChanged if anything is subscribed. The memory groups
 * stay null until a DeviceMemoryInitializer is registered. That initializer is handed
 * InitializeDeviceMemories(type, group) as a callback that stores a group under its type, and
 * initialization runs only while all three groups are null. Save and recall pick a group by type
 * and pass it the current DeviceSettings. The last read and write times default to a fixed date
 * that marks the operation as never done.
 */
using BRIVIRIO.Product;
using System;
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
    /// <summary>
    /// With DataContractSerializer only members marked DataMember are written, so SerialNumber,
    /// both execution times, the bitmap group and the memory groups are left out of serialized
    /// output.
    /// </summary>
    [DataContract]
    public class Device : IUpdateName
    {
        [DataMember]
        public string ID { get; private set; }
        [DataMember]
        public ProductModelUnit DeviceSettings { get; private set; }
        [DataMember]
        public string Name { get; private set; }
        [DataMember]
        public string MACAddress { get; private set; }
        [DataMember]
        public string IPAddress { get; private set; }
        [DataMember]
        public int Port { get; private set; }
        public string SerialNumber { get; private set; }


        /// <summary>
        /// These three read through DeviceSettings, which neither constructor checks, so they throw
        /// NullReferenceException when it is null.
        /// </summary>
        public string ProductModel => DeviceSettings.ProductModel;
        public string Version => DeviceSettings.Version;
        public string ProductID => DeviceSettings.ProductID;

        /// <summary>
        /// 画面ボディのデータ
        /// </summary>
        public SendingBitmapBodyGroup SendingBitmapBodyGroup { get; private set; } = new(4);

        /// <summary>
        /// Assigned only by InitializeDeviceMemories(type, group), so SaveMemory or RecallMemory
        /// for a type must wait until the registered initializer has supplied that group.
        /// </summary>
        public DeviceMemoryGroup CrossPointMemories { get; private set; }
        public DeviceMemoryGroup PresetMemories { get; private set; }
        public DeviceMemoryGroup PatternMemories { get; private set; }

        private DeviceMemoryInitializer DeviceMemoryInitializer { get; set; }

        /// <summary>
        /// Leaves both execution times at their default date, so IsNotYetWrite and IsNotYetRead
        /// start true, and it does not touch the memory groups.
        /// </summary>
        public Device(string iD, ProductModelUnit deviceSettings, string name = "", string mACAddress = "", string iPAddress = "192.168.1.199", int port = 80, string serialNumber = "")
        {
            ID = iD;
            DeviceSettings = deviceSettings;
            Name = name;
            MACAddress = mACAddress;
            IPAddress = iPAddress;
            Port = port;
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// Also copies both execution times and replaces the default four-slot bitmap group with
        /// the one from deviceInformation, so a restored device keeps its history.
        /// </summary>
        public Device(DeviceInformation deviceInformation, ProductModelUnit deviceSettings)
        {
            ID = deviceInformation.ID;
            DeviceSettings = deviceSettings;
            Name = deviceInformation.Name;
            MACAddress = deviceInformation.MACAddress;
            IPAddress = deviceInformation.IPAddress;
            Port = deviceInformation.Port;
            SerialNumber = deviceInformation.SerialNumber;
            WriteLastExecutionTime = deviceInformation.WriteLastExecutionTime;
            ReadLastExecutionTime = deviceInformation.ReadLastExecutionTime;
            SendingBitmapBodyGroup = deviceInformation.SendingBitmapBodyGroup;
        }

        /// <summary>
        /// デバイスネーム更新
        /// </summary>
        public void UpdateName(string name)
        {
            Name = name;
            // The null check stops the raise from throwing when nothing is subscribed; the new()
            // argument is an EventArgs with no data, so handlers must read the sender's
            // properties.
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
        }

        /// <summary>
        /// MAC Address更新
        /// </summary>
        public void UpdateMACAddress(string address)
        {
            MACAddress = address;
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
        }

        /// <summary>
        /// IP Address更新
        /// </summary>
        public void UpdateIPAddress(string address)
        {
            IPAddress = address;
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
        }
        /// <summary>
        /// ポート更新
        /// </summary>
        public void UpdatePort(int port)
        {
            Port = port;
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
        }

        /// <summary>
        /// シリアルナンバー更新
        /// </summary>
        public void UpdateSerialNumber(string serialNumber)
        {
            SerialNumber = serialNumber;
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
        }

        /// <summary>
        /// デバイス設定更新
        /// </summary>
        public void UpdateDeviceSettings(ProductModelUnit productModelUnit)
        {
            DeviceSettings = productModelUnit;
            // The change event is raised before memory initialization, which still runs only when
            // no group has been assigned yet.
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
            IfNeededInitializeDeviceMemories();
        }

        public void UpdateWriteExecutionTime(DateTime writeLastExectuionTime)
        {
            WriteLastExecutionTime = writeLastExectuionTime;
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
        }

        public void UpdateReadExecutionTime(DateTime readLastExectuionTime)
        {
            ReadLastExecutionTime = readLastExectuionTime;
            if(DeviceInformationChanged != null) DeviceInformationChanged(this, new());
        }

        /// <summary>
        /// Fixed sentinel date; IsNotYetWrite and IsNotYetRead compare only its year, month and day
        /// against it.
        /// </summary>
        public DateTime WriteLastExecutionTime { get; private set; } = new DateTime(2022, 2, 1, 0, 0, 0);
        public DateTime ReadLastExecutionTime { get; private set; } = new DateTime(2022, 2, 1, 0, 0, 0);

        /// <summary>
        /// 指定したindexのボディを更新する
        /// </summary>
        public void UpdateBitmapBody(int index, SendingBitmapRequest sendingBitmapBody)
        {
            SendingBitmapBodyGroup.Update(index, sendingBitmapBody);
        }

        /// <summary>
        /// Empties every bitmap body slot, not one index as UpdateBitmapBody does.
        /// </summary>
        public void CrearBitmap()
        {
            SendingBitmapBodyGroup.Clear();
        }

        /// <summary>
        /// (ノークアス->ローカル)メモリ保存
        /// </summary>
        public void SaveMemory(DeviceMemoryType type, int number, string name = "", dynamic tag = null)
        {
            // GetPatternMemories serves all three types despite its name; a type outside the three
            // throws NotImplementedException.
            GetPatternMemories(type).Save(DeviceSettings, number, name, tag);
        }

        /// <summary>
        /// (ローカル->ノークアス)メモリ呼出
        /// </summary>
        public void RecallMemory(DeviceMemoryType type, int number, dynamic tag = null)
        {
            GetPatternMemories(type).Recall(DeviceSettings, number, tag);
        }

        /// <summary>
        /// デバイス書き込みが一度も行われていないか否か
        /// </summary>
        public bool IsNotYetWrite
        {
            get
            {
                // Any time on that day counts as not yet written: 2022-02-01 15:30 returns true,
                // while 2022-02-02 00:00 fails the day test and returns false.
                if(WriteLastExecutionTime.Year != 2022) { return false; }
                if(WriteLastExecutionTime.Month != 2) { return false; }
                if(WriteLastExecutionTime.Day != 1) { return false; }
                return true;
            }
        }

        /// <summary>
        /// デバイス読み込みが一度も行われていないか否か
        /// </summary>
        public bool IsNotYetRead
        {
            get
            {
                if(ReadLastExecutionTime.Year != 2022) { return false; }
                if(ReadLastExecutionTime.Month != 2) { return false; }
                if(ReadLastExecutionTime.Day != 1) { return false; }
                return true;
            }
        }

        /// <summary>
        /// デバイスメモリイニシャライザーを登録する
        /// </summary>
        public void RegisterDeviceMemoryInitializer(DeviceMemoryInitializer initializer)
        {
            // Passing null clears the initializer; the null-conditional call then skips
            // registration, and the later Initialize call does nothing.
            DeviceMemoryInitializer = initializer;
            // The callback must be registered before initialization runs, so the initializer can
            // hand groups back into this device.
            DeviceMemoryInitializer?.RegisterInitializeAction(InitializeDeviceMemories);
            IfNeededInitializeDeviceMemories();
        }

        /// <summary>
        /// デバイスメモリを取得する
        /// </summary>
        private DeviceMemoryGroup GetPatternMemories(DeviceMemoryType type)
        {
            switch(type)
            {
                case DeviceMemoryType.CrossPointMemory:
                    return CrossPointMemories;
                case DeviceMemoryType.PresetMemory:
                    return PresetMemories;
                case DeviceMemoryType.PatternMemory:
                    return PatternMemories;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// デバイスメモリを登録する
        /// </summary>
        private void InitializeDeviceMemories(DeviceMemoryType type, DeviceMemoryGroup deviceMemories)
        {
            switch(type)
            {
                case DeviceMemoryType.CrossPointMemory:
                    CrossPointMemories = deviceMemories;
                    break;
                case DeviceMemoryType.PresetMemory:
                    PresetMemories = deviceMemories;
                    break;
                case DeviceMemoryType.PatternMemory:
                    PatternMemories = deviceMemories;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 必要に応じてメモリーの初期化を行う
        /// </summary>
        private void IfNeededInitializeDeviceMemories()
        {
            // Returns early once any one of the three groups is set, so a second registration or a
            // settings change does not rebuild memories.
            if(IsNotRegisteredMemory == false) { return; }
            InitializeDeviceMemories();
        }

        /// <summary>
        /// デバイスメモリを初期化する
        /// </summary>
        private void InitializeDeviceMemories()
        {
            DeviceMemoryInitializer?.Initialize();
        }

        /// <summary>
        /// メモリが登録されていないか否か
        /// </summary>
        public bool IsNotRegisteredMemory => CrossPointMemories == null && PresetMemories == null && PatternMemories == null;

        public event EventHandler DeviceInformationChanged;
        public event EventHandler ProductModelUnitProperyChanged;
    }
}
