/*
 * Resolves port IDs and their positions for product property JSON paths, using port definition
 * JSON files loaded through the injected IProductJSONFetcher. Most lookups turn a property path
 * into the path of a sibling port.json, then search the Port arrays under PortType by each entry's
 * id. One property path is exempt and instead uses a fixed list of port names held in
 * SpecificPorts. Both the index lookups and the ID listing check that list first.
 */
using AlvaRix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    public class PortJSONFetcher : IPortJSONFetcher
    {
        /// <summary>
        /// Holds a single entry, so code that reads First().Value gets this window list.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string[]>> SpecificPorts = new List<KeyValuePair<string, string[]>>()
        {
            new KeyValuePair<string, string[]>("property/image_input_mode.json", new string[] { "window1", "window2", "window3", "window4"})
        };
        private IProductJSONFetcher JSONFetcher { get; set; }

        public PortJSONFetcher(IProductJSONFetcher jSONFetcher)
        {
            this.JSONFetcher = jSONFetcher;
        }

        public int GetPortIndex(string url, string port)
        {
            // For the exempt path the result is a position in the fixed list, for example
            // "window3" gives 2, or -1 if absent.
            if (SpecificPorts.Any(pair => pair.Key == url))
            {
                return this.GetPortIndexBySpecificPortPattern(port);
            }

            var portPropertyName = this.GetPortJsonPropertyName(url);

            return this.GetPortIndexFromDirectPortPropertyName(portPropertyName, port);

        }

        /// <summary>
        /// Returns 0 when the port is empty or no match is found, so a miss gives the same value as
        /// a match at position 0.
        /// </summary>
        public int GetPortIndexFromDirectPortPropertyName(string portPropertyName, string port)
        {
            var index = 0;
            if (string.IsNullOrEmpty(port))
            {
                return index;
            }

            dynamic jsonObject = this.JSONFetcher.GetJson(portPropertyName);
            Func<dynamic, bool> fe = item => item.id == port;
            // Every PortType group is searched, and a match in a later group overwrites an earlier
            // one, so the last match wins.
            foreach (dynamic portType in jsonObject.PortType)
            {
                dynamic found = DynamicHelper.ForIndex(portType.Port, fe);
                // A negative ForIndex result is treated as no match and leaves the index
                // unchanged.
                if (0 <= found)
                {
                    index = (int)found;
                }
            }

            return index;
        }

        /// <summary>
        /// Loads the JSON from the path given, with no port.json rewriting, and matches only
        /// against the first PortType group.
        /// </summary>
        public List<int[]> GetLinkPortNumber(List<string[]> linkPortsGroup, string url)
        {
            dynamic jsonObject = this.JSONFetcher.GetJson(url);
            var retList = new List<int[]>();
            foreach (var linkPorts in linkPortsGroup)
            {
                var linkPortList = new List<int>();
                foreach (string linkPort in linkPorts)
                {
                    Func<dynamic, bool> fe = port => port.id == linkPort;
                    int no = (int)DynamicHelper.ForIndex(jsonObject.PortType[0].Port, fe);
                    // Unknown IDs are dropped, so each output array can be shorter than its input
                    // group, but output groups keep the input order.
                    if (no != -1)
                    {
                        linkPortList.Add(no);
                    }
                }

                retList.Add(linkPortList.ToArray());
            }

            return retList;
        }

        public string[] GetPorts(string propertyName, int portTypeIndex)
        {
            if (SpecificPorts.Any(pair => pair.Key == propertyName))
            {
                return SpecificPorts.First().Value;
            }

            // Replaces the last path segment, so "property/a/b.json" becomes
            // "property/a/port.json"; a path with no slash becomes "/port.json".
            string[] pathParts = propertyName.Split('/');
            var jsonFilePath = string.Join("/", pathParts.Take(pathParts.Length - 1)) + "/port.json";

            dynamic jsonObject = this.JSONFetcher.GetJson(jsonFilePath);
            var portIDs = new List<string>();
            if (!DynamicHelper.ExistProperty(jsonObject, "PortType"))
            {
                return portIDs.ToArray();
            }

            foreach (dynamic port in jsonObject.PortType[portTypeIndex].Port)
            {
                if (!this.ValidateActivePort(port))
                {
                    continue;
                }

                string portID = this.GetID(port);
                portIDs.Add(portID);
            }

            return portIDs.ToArray();
        }

        private string GetPortJsonPropertyName(string propertyName)
        {
            // Only the first "property/<letters or digits>/" match is kept; with no match Value is
            // empty and the result is just "port.json".
            var regex = new Regex(@"property/[a-zA-Z0-9]+/");
            return regex.Match(propertyName).Value + "port.json";
        }

        /// <summary>
        /// A port without an active property counts as active.
        /// </summary>
        private bool ValidateActivePort(dynamic port)
        {
            try
            {
                return port.active;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return true;
            }
        }

        /// <summary>
        /// A port without an id property yields an empty string, which GetPorts still adds to its
        /// list.
        /// </summary>
        private string GetID(dynamic port)
        {
            try
            {
                return port.id;
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return string.Empty;
            }
        }

        private int GetPortIndexBySpecificPortPattern(string port)
        {
            var array = SpecificPorts.First().Value;
            for (int i = 0; i <= array.Length - 1; i++)
            {
                if (port == array[i])
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
