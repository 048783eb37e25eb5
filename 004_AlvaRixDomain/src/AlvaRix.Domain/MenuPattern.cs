/*
 * Two patterns, selected by their Key strings "ICP-V4" and "MSD-V", add a designer entry to the
 * menu of every output port. Each one reads the output-image property JSON from the product model
 * unit and replaces each PortTab entry's Menu with a JArray that ends in the new item. It then
 * dispatches the edited object back under the same path. The two patterns differ only in the
 * displayed name, and both use the id PINP_DESIGNER.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRIVIRIO.Product;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;

namespace AlvaRix.Domain
{
    /// <summary>
    /// メニュー情報を作るための共通処理の実装
    /// </summary>
    public class ICP_V4SeriesVideoAreaDesignAddItemPattern : IVideoAreaDesignAddItemPattern
    {
        /// <summary>
        /// データキー
        /// </summary>
        public string Key => "ICP-V4";

        /// <summary>
        /// アイテム追加
        /// </summary>
        /// <param name="productModelUnit"></param>
        /// <param name="dispatcher"></param>
        public void AddItem(ProductModelUnit productModelUnit, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            string path = "property/outputimage/property_outputimage.json";

            // The value is dynamic, so PortTab and Menu are resolved at run time against whatever
            // the property returns.
            dynamic outputImage = productModelUnit.GetValueFromProprtyName(path);
            foreach (var port in outputImage.PortTab)
            {
                // The code builds a new array from the current menu and appends the designer item
                // last. Nothing checks for an existing entry, so each call to AddItem adds another
                // copy.
                var jArray = new JArray(port.Menu);
                JObject jObject = JObject.Parse("{\"name\":\"MULTI VIEW DESIGNER\",\"id\":\"PINP_DESIGNER\",\"displevel\":0}");
                jArray.Add(jObject);
                port.Menu = jArray;
            }

            // Casting to object makes this call statically bound, and the edited value is
            // dispatched under the path it was read from.
            productModelUnit.DispatchFromProprtyName(dispatcher, path, (object)outputImage);
        }

    }

    /// <summary>
    /// メニュー情報を作るための共通処理の実装
    /// </summary>
    public class MSD_VSeriesVideoAreaDesignAddItemPattern : IVideoAreaDesignAddItemPattern
    {
        /// <summary>
        /// データキー
        /// </summary>
        public string Key => "MSD-V";

        /// <summary>
        /// アイテム追加
        /// </summary>
        /// <param name="productModelUnit"></param>
        /// <param name="dispatcher"></param>
        public void AddItem(ProductModelUnit productModelUnit, BRIVIRIOFlux.Dispatcher dispatcher)
        {
            string path = "property/outputimage/property_outputimage.json";

            dynamic outputImage = productModelUnit.GetValueFromProprtyName(path);
            foreach (var port in outputImage.PortTab)
            {
                var jArray = new JArray(port.Menu);

                // Matches the ICP-V4 entry except for its displayed name.
                JObject jObject = JObject.Parse("{\"name\":\"PINP DESIGNER\",\"id\":\"PINP_DESIGNER\",\"displevel\":0}");
                jArray.Add(jObject);
                port.Menu = jArray;
            }

            productModelUnit.DispatchFromProprtyName(dispatcher, path, (object)outputImage);
        }

    }
}    
