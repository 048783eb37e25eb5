/*
 * Presents one product model's JSON, port and resolution lookups behind a single object by
 * forwarding each call to one of three fetchers it is given. Key-based calls first turn a key into
 * a URL or a property pattern through the fetch-target tables, then pass that value to the product
 * fetcher. All collaborators arrive in a ModelSeriesJSONFetcherDto, which
 * ModelSeriesJSONFetcherFactory builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;

using BRIVIRIO.Product;
using AlvaRix.Utilities;
using BRIVIRIO.Utility;
using AngleSharp;
using AngleSharp.Html.Parser;
using AngleSharp.Dom;

namespace AlvaRix.Domain
{
    public class ModelSeriesJSONFetcher : IProductJSONFetcher, IModelSeriesJSONFetcher
    {
        private IProductJSONFetcher ProductJSONFetcher { get; set; }
        private IPortJSONFetcher PortJSONFetcher { get; set; }
        private IResolutionFetcher ResolutionFetcher { get; set; }

        /// <summary>
        /// Key-to-URL table taken from the FetchTargetGroup; GetJsonFromKey resolves keys through
        /// it.
        /// </summary>
        protected Dictionary<string, string> PropertyTable { get; set; }
        protected Dictionary<string, string> PropertyPatternTable { get; set; }

        /// <summary>
        /// These identity properties read through to the product fetcher, so they show whatever it
        /// reports at the time of the call.
        /// </summary>
        public string ProductID => ProductJSONFetcher.ProductID;
        public string ProductModel => ProductJSONFetcher.ProductModel;
        public string Version => ProductJSONFetcher.Version;
        
        /// <summary>
        /// Keeps the group's own dictionary instances rather than copies, so a later change to the
        /// group's tables shows up here.
        /// </summary>
        internal ModelSeriesJSONFetcher(ModelSeriesJSONFetcherDto modelSeriesJSONFetcherDto)
        {
            ProductJSONFetcher = modelSeriesJSONFetcherDto.ProductJSONFetcher;
            PortJSONFetcher = modelSeriesJSONFetcherDto.PortJSONFetcher;
            ResolutionFetcher = modelSeriesJSONFetcherDto.ResolutionFetcher;

            var fetchTargetGroup = modelSeriesJSONFetcherDto.FetchTargetGroup;
            PropertyTable = fetchTargetGroup.PropertyTable;
            PropertyPatternTable = fetchTargetGroup.PropertyPatternTable;
        }

        public dynamic GetJson(string url)
        {
            return ProductJSONFetcher.GetJson(url);
        }

        public object GetDefaultJson(string url)
        {
            return ProductJSONFetcher.GetDefaultJson(url);
        }

        public int GetPortIndex(string url, string port)
        {
            return PortJSONFetcher.GetPortIndex(url, port);
        }

        public int GetPortIndexFromDirectPortPropertyName(string portPropertyName, string port)
        {
            return PortJSONFetcher.GetPortIndexFromDirectPortPropertyName(portPropertyName, port);
        }

        public string[] GetPorts(string propertyName, int portTypeIndex)
        {
            return PortJSONFetcher.GetPorts(propertyName, portTypeIndex);
        }

        public dynamic GetJsonFromKey(string key)
        {
            // First scans the pairs linearly and throws InvalidOperationException when the key is
            // absent; for example, the key "Resolution" yields its URL, which is then passed to
            // GetJson.
            var url = PropertyTable.First(s => s.Key == key).Value;
            return ProductJSONFetcher.GetJson(url);
        }

        public List<string> GetPropertyNames(string key)
        {
            // Same lookup over the pattern table: a missing key throws, and the pattern value, not
            // the key, goes to GetPropertyNames.
            var propertyPattern = PropertyPatternTable.First(s => s.Key == key).Value;
            return ProductJSONFetcher.GetPropertyNames(propertyPattern);
        }

        public List<int[]> GetLinkPortNumber(List<string[]> linkPortsGroup, string url)
        {
            return PortJSONFetcher.GetLinkPortNumber(linkPortsGroup, url);
        }

        public ResolutionPixel GetResolution(int index)
        {
            return ResolutionFetcher.GetResolution(index);
        }
        
        public int GetResolutionIndexMax()
        {
            return ResolutionFetcher.GetResolutionIndexMax();
        }
    }   
}
