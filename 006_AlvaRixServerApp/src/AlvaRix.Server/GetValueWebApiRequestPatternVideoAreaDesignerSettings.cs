/*
 * Answers GetValue for the video area designer settings by serializing the repository's whole
 * settings object to JSON.
 */
using AlvaRix.Domain;
using Newtonsoft.Json;

namespace AlvaRix.Server
{
    class GetValueWebApiRequestPatternVideoAreaDesignerSettings : IGetValueWebApiRequestPattern
    {
        private IVideoAreaDesignerSettingsRepository Repository { get; set; }

        public GetValueWebApiRequestPatternVideoAreaDesignerSettings(IVideoAreaDesignerSettingsRepository repository)
        {
            Repository = repository;
        }

        public bool Validate(string propertyName, Device device)
        {
            // This uses Contains rather than equality, so any property name that holds this text
            // matches, whatever surrounds it.
            return propertyName.Contains("property/videoareadesignersettings");
        }

        public string Result(string propertyName, Device device)
        {
            return JsonConvert.SerializeObject(Repository.GetVideoAreaDesignerSettings());
        }
    }
}
