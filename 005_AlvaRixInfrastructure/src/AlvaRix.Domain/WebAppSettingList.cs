namespace AlvaRix.Domain
{
    /// <summary>
    /// One setting of the web application (a JSON file under property/webappsettings).
    /// </summary>
    public class WebAppSetting
    {
        public string ID { get; private set; }

        public dynamic JsonData { get; private set; }

        public WebAppSetting(string id, dynamic jsonData)
        {
            ID = id;
            JsonData = jsonData;
        }
    }

    /// <summary>
    /// The web application's settings; application_mode.json tells whether the application works online
    /// (with the device) or offline.
    /// </summary>
    public class WebAppSettingList : List<WebAppSetting>
    {
        private const string ApplicationModeID = "property/webappsettings/application_mode.json";

        private const int Online = 1;

        private const int Offline = 0;

        public WebAppSettingList(List<WebAppSetting> webAppSettings) : base(webAppSettings)
        {
        }

        /// <summary>
        /// First throws InvalidOperationException when application_mode.json is missing, so
        /// OnlineMode and both setters need that entry.
        /// </summary>
        private dynamic ApplicationMode => this.First(s => s.ID == ApplicationModeID).JsonData;

        /// <summary>
        /// Param[0].Current holds the mode: 1 is online, and 0 or any other value reads as offline.
        /// </summary>
        public bool OnlineMode => (int)ApplicationMode.Param[0].Current == Online;

        public void UpdateApplicationMode(string value)
        {
            // int.Parse throws FormatException on non-numeric text, and the mode is left
            // unchanged.
            ApplicationMode.Param[0].Current = int.Parse(value);
        }

        public void SetOfflineMode()
        {
            ApplicationMode.Param[0].Current = Offline;
        }
    }
}
