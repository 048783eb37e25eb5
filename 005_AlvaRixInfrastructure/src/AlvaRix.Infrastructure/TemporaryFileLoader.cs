/*
 * Walks every .json file under the temporary directory and reads each one through
 * JsonReader.GetEncyptJsonData. It turns the file's path back into a property name and hands the
 * data to the Dispatcher, keyed by the product ID and that property. Properties the product model
 * does not contain are skipped before dispatch.
 */
using Newtonsoft.Json.Linq;
using System.IO;

namespace AlvaRix.Infrastructure
{
    using BRIVIRIO.Product;
    using BRIVIRIOFlux;

    public class TemporaryFileLoader
    {
        string TemporaryFileDirectory { get; set; }

        ProductModelUnit ProductModelUnit { get; set; }
        Dispatcher Dispatcher { get; set; }

        public TemporaryFileLoader(string temporaryFileDirectory, ProductModelUnit productModelUnit, Dispatcher dispatcher)
        {
            TemporaryFileDirectory = temporaryFileDirectory;
            ProductModelUnit = productModelUnit;
            Dispatcher = dispatcher;
        }

        public void ApplyFetchSettings()
        {
            var files = GetLoadTargetPathes();

            if (files == null)
            {
                return;
            }

            foreach (var file in files)
            {
                var jsonData = JsonReader.GetEncyptJsonData(file);


                if (jsonData == null)
                {
                    return;
                }

                var propertyName = PropertyID.ConvertIDFromPropertyFilePath(TemporaryFileDirectory, file);

                ApplyFetchSettingsToProductModelUnit(propertyName, jsonData);
            }

            return;

        }

        void ApplyFetchSettingsToProductModelUnit(string propertyName, dynamic jsonData)
        {
            // The key joins product and property with a comma, so product ID "P1" and property "X"
            // give "P1,X"; this same string is both validated and dispatched.
            var path = $"{ProductModelUnit.ProductID},{propertyName}";


            {
                // 規格上に存在しないプロパティは表示されないため、無視する。
                if (ProductModelUnit.ValidateExsistPath(path) == false)
                {
                    return;
                }

            }

           UpdateJson(path, jsonData);
        }

        void UpdateJson(string path, dynamic jsonData)
        {
            Dispatcher.Dispatch(path, jsonData);
        }




        private string[] GetLoadTargetPathes()
        {
            // Subdirectories are searched too, so property files nested in folders are picked up
            // as well.
            return Directory.GetFiles(TemporaryFileDirectory, "*.json", SearchOption.AllDirectories);
        }

    }

}
