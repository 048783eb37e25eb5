/*
 * Answers GetValue for a web app setting whose ID equals the property name exactly, returning its
 * JSON as text.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    class GetValueWebApiRequestPatternWebAppSettings : IGetValueWebApiRequestPattern
    {
        private WebAppSettingList WebAppSettings { get; set; }

        public GetValueWebApiRequestPatternWebAppSettings(WebAppSettingList webAppSettings)
        {
            WebAppSettings = webAppSettings;
        }

        public bool Validate(string propertyName, Device device)
        {
            return WebAppSettings.Any(s => s.ID == propertyName);
        }

        public string Result(string propertyName, Device device)
        {
            // When this is called after Validate, as GetValueWebApiRequest does, First finds the
            // setting.
            return WebAppSettings.First(s => s.ID == propertyName).JsonData.ToString();
        }
    }
}
