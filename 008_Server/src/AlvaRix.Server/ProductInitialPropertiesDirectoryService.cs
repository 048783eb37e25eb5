/*
 * For a product model, reads the property IDs of the latest version and fetches each property's
 * text from the device one at a time in list order. Each text that parses as JSON is written to
 * the debug file directory; text that fails to parse is reported on the console and skipped.
 * Create wires up the default HTTP client and property loader.
 */
using AlvaRix.Domain;
using AlvaRix.Infrastructure;
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace AlvaRix.Server
{
    public class ProductInitialPropertiesDirectoryService : IProductInitialPropertiesDirectoryService
    {
        private DevicePropertyClient Client { get;  set; }
        private ProductUnitPropertiesDirectory ProductUnitPropertiesDirectory { get; set; }

        public ProductInitialPropertiesDirectoryService(DevicePropertyClient client, ProductUnitPropertiesDirectory productUnitPropertiesDirectory)
        {
            Client = client;
            ProductUnitPropertiesDirectory = productUnitPropertiesDirectory;
        }
        
        public void SaveFromDevice(string model)
        {
            var version = ProductUnitPropertiesDirectory.GetLatestVersionValue(model);
            Save(model,version);
        }

        private void Save(string model,string version)
        {
            var propertyNames = ProductUnitPropertiesDirectory.GetLatestVersionProperties(model).Select(s => s.PropertyID).ToList();
            var count = propertyNames.Count;
            foreach (var name in propertyNames)
            {
                SaveProperty(name);
            }
        }

        private void SaveProperty(string propetyName)
        {
            // Result blocks the caller until the fetch completes. A failure in GetProperty comes
            // out as an AggregateException, which is thrown before the try block and so is not
            // caught here.
            var task = Task.Run(() => Client.GetProperty(propetyName));
            var text = task.Result;
            try
            {
                // Parsing only checks that the text is JSON; the parsed object is discarded and
                // the original text is what gets saved.
                var obj = JsonConvert.DeserializeObject(text);
                IfNeededSaveProductInitialPropertiesDirectory(propetyName, text);
            }
            catch (JsonReaderException e)
            {
                Console.WriteLine(e.Message);
                return;
            }
        }

        private void IfNeededSaveProductInitialPropertiesDirectory(string propertyName, string text)
        {
            // A new directory object is created for each property, and the text is written on
            // every call.
            var directory = new ProductInitialPropertiesDirectory();
            directory.Save(ProgramFolder.DedugFileDirectory, propertyName, text);
        }

        internal static ProductInitialPropertiesDirectoryService Create()
        {
            var client = new DevicePropertyClient(new DeviceHttpClient());
            var productUnitPropertiesDirectory = new ProductUnitPropertiesDirectory(new ProductModelUnitPropertyLoader());
            return new ProductInitialPropertiesDirectoryService(client,productUnitPropertiesDirectory);
        }
    }
}
