/*
 * Fetches each property of a product model and version from a device over HTTP and writes each
 * response that parses as JSON to a file in the debug folder. Load takes property IDs from the
 * properties directory and turns each one into a name. It then fetches each property in turn
 * through a retried GET and saves the text.
 */
using BRIVIRIO.IO;
using BRIVIRIO.Product;
using AlvaRix.Domain;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AlvaRix.Infrastructure
{
    internal class ProductInitialPropertiesLoader
    {
        private DeviceHttpClient Client { get; set; }
        private ProductUnitPropertiesDirectory ProductUnitPropertiesDirectory { get; set; }
        public ProductInitialPropertiesLoader(DeviceHttpClient client, ProductUnitPropertiesDirectory productUnitPropertiesDirectory)
        {
            Client = client;
            ProductUnitPropertiesDirectory = productUnitPropertiesDirectory;
        }
        public void Load(string model,string version)
        {

            List<string> pathes = this.ProductUnitPropertiesDirectory
                .GetProperties(model, version).Select(s => s.PropertyID).ToList(); 
            int count = pathes.Count;
            foreach (string path in pathes)
            {
                string[] separateStrs = path.Split(',');
                // The property name is the last comma-separated segment, so "a,b,c" yields "c",
                // and an ID without commas is used whole.
                string propetyName = separateStrs.Last();
                this.SaveProperty( propetyName);
            }
        }
        private void SaveProperty(string propetyName)
        {
            // Blocks until the retried fetch finishes, so properties are fetched one at a time in
            // list order.
            string text = Task.Run(() => GetProperty(propetyName)).Result;

            try
            {
                // Parsing acts as a check: text that is not valid JSON throws, is logged, and is
                // not saved.
                var json = JsonConvert.DeserializeObject(text);
                this.IfNeededSaveProductInitialPropertiesDirectory(propetyName, text);
            }
            catch (JsonReaderException ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        private string GetProperty(string propertyName)
        {
            RetryExecuter retryExecuter = new RetryExecuter(new RetryPolicy(3, 500));
            Func<string> func = () => Client.Get(propertyName);
            // Null or empty responses fail this predicate and count as failed attempts under the
            // retry policy.
            string text = retryExecuter.Execute(func, text =>
            {
                return !string.IsNullOrEmpty(text);
            });

            return text;
        }
        private void IfNeededSaveProductInitialPropertiesDirectory(string propertyName, string text)
        {
            var directory = new ProductInitialPropertiesDirectory();
            directory.Save(ProgramFolder.DedugFileDirectory, propertyName, text);
        }


    }
}
