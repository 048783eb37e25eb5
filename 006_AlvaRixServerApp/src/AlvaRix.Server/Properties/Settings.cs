using System.Configuration;

namespace AlvaRix.Server.Properties
{
    /// <summary>
    /// The user's settings of the server (kept by .NET's user settings store).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized makes this one shared instance thread-safe for reads and writes.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Mono stores a string setting still at its default as empty: each is given its value before it is saved.</summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                // Reading gives the default of an unset property; writing it back makes it an
                // explicit value.
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        [UserScopedSetting]
        public string DestinationDirectory
        {
            get => (string)this[nameof(DestinationDirectory)];
            set => this[nameof(DestinationDirectory)] = value;
        }

        /// <summary>
        /// 44300 is also UnUsedPortSearcher's default start port.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("44300")]
        public int LocalhostServerPort
        {
            get => (int)this[nameof(LocalhostServerPort)];
            set => this[nameof(LocalhostServerPort)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("wwwroot")]
        public string WWWRootDirectory
        {
            get => (string)this[nameof(WWWRootDirectory)];
            set => this[nameof(WWWRootDirectory)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("ICP-V41U")]
        public string LastProduct
        {
            get => (string)this[nameof(LastProduct)];
            set => this[nameof(LastProduct)] = value;
        }
    }
}
