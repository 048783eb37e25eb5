/*
 * Sends product property updates as JSON through a shared Dispatcher, addressed by a key made of
 * the product ID and the converter's URL.
 */
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class PropertyUpdater
    {
        private string ProductID { get; set; }
        private IDKJSONConverter IDKJSONConverter { get; set; }
        private Dispatcher Dispatcher { get; set; }

        public PropertyUpdater(string productID,
            IDKJSONConverter brivirioJSONConvertor,
            Dispatcher dispatcher)
        {
            ProductID = productID;
            IDKJSONConverter = brivirioJSONConvertor;
            Dispatcher = dispatcher;
        }

        public void UpdateCurrentValue(string[] command_id, string[] value, string port)
        {
            string APIDataPath = GetAPIDataPath();
            // The converter builds the JSON from the command IDs, values and port; the shape of
            // that JSON is set by the converter.
            var json = IDKJSONConverter.CurrentValueToJSON(command_id, value, port);
            Dispatcher.Dispatch(APIDataPath, json);
        }

        public void UpdateJson(dynamic json)
        {
            string APIDataPath = GetAPIDataPath();
            Dispatcher.Dispatch(APIDataPath, json);
        }

        /// <summary>
        /// Joins with a comma and no spaces, so ProductID "P1" and URL "/api/x" give "P1,/api/x".
        /// </summary>
        public string GetAPIDataPath()
        {
            string url = GetURL();
            return string.Join(",", ProductID, url);
        }

        public string GetURL()
        {
            return IDKJSONConverter.URL;
        }
    }
}
