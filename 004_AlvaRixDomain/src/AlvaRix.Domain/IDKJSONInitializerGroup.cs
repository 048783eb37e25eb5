/*
 * Picks a per-URL way of turning fetched JSON into a current value. Each IDKJSONInitializer binds
 * one URL to four delegates: one fetches the JSON for that URL, one maps a port name to an index,
 * and two build a value for one port or for all ports. IDKJSONInitializerGroup finds the
 * initializer whose URL equals the requested one and forwards the call to it, returning null when
 * none matches. The JSON is fetched again on every call, and nothing is cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AlvaRix.Domain
{
    public class IDKJSONInitializer
    {
        public string URL { get; private set; }
        public Func<string, int, dynamic, dynamic> InitCurrentValueMethod { get; private set; }
        public Func<string, dynamic, dynamic> InitCurrentValueAllPortsMethod { get; private set; }
        private Func<string, string, int> GetPortIndexMethod { get; set; }
        private Func<string, dynamic> GetJSONMethod { get; set; }

        public IDKJSONInitializer(string uRL, Func<string, int, dynamic, dynamic> initCurrentValueMethod, Func<string, dynamic, dynamic> initCurrentValueAllPortsMethod, Func<string, string, int> getPortIndexMethod, Func<string, dynamic> getJSONMethod)
        {
            URL = uRL;
            InitCurrentValueMethod = initCurrentValueMethod;
            InitCurrentValueAllPortsMethod = initCurrentValueAllPortsMethod;
            GetPortIndexMethod = getPortIndexMethod;
            GetJSONMethod = getJSONMethod;
        }

        /// <summary>
        /// Takes the two value-building delegates from the pattern and the two lookups from the
        /// caller, so one pattern can be paired with different ways of finding JSON and port
        /// indexes.
        /// </summary>
        public static IDKJSONInitializer CreateFromIDKJSONInitPattern(string url, IDKJSONInitPattern pattern, Func<string, string, int> getPortIndexMethod, Func<string, dynamic> getJSONMethod)
        {
            return new IDKJSONInitializer(url, pattern.InitCurrentValueMethod, pattern.InitCurrentValueAllPortsMethod, getPortIndexMethod, getJSONMethod);
        }

        /// <summary>
        /// Resolves the port index before fetching the JSON, then passes both with the URL to
        /// InitCurrentValueMethod; the index is used as GetPortIndexMethod returns it, with no
        /// range check here.
        /// </summary>
        public dynamic InitCurrentValue(string port)
        {
            int index = GetPortIndex(URL, port);
            dynamic json = GetJSONMethod(URL);
            return InitCurrentValueMethod(URL, index, json);
        }

        public dynamic InitCurrentValueAllPorts()
        {
            dynamic json = GetJSONMethod(URL);
            return InitCurrentValueAllPortsMethod(URL, json);
        }

        public int GetPortIndex(string url, string port)
        {
            return GetPortIndexMethod(url, port);
        }
    }

    public class IDKJSONInitializerGroup : IEnumerable<IDKJSONInitializer>
    {
        private List<IDKJSONInitializer> Converters { get; set; }

        public IDKJSONInitializerGroup(List<IDKJSONInitializer> list)
        {
            // The caller's list is kept by reference, so later changes to it are seen by lookups
            // and enumeration.
            Converters = list;
        }

        public dynamic InitCurrentValue(string url, string port)
        {
            IDKJSONInitializer converter = GetConverter(url);
            if (converter == null)
            {
                return null;
            }
            return converter.InitCurrentValue(port);
        }

        public dynamic InitCurrentValueAllPorts(string url)
        {
            IDKJSONInitializer converter = GetConverter(url);
            if (converter == null)
            {
                return null;
            }
            return converter.InitCurrentValueAllPorts();
        }

        /// <summary>
        /// Scans the whole list without stopping, so when several initializers share a URL the last
        /// one wins; with entries for A, B, A the second A is returned.
        /// </summary>
        private IDKJSONInitializer GetConverter(string url)
        {
            IDKJSONInitializer result = null;
            foreach (var converter in Converters)
            {
                if (converter.URL != url)
                {
                    continue;
                }

                result = converter;
            }
            return result;
        }

        private List<IDKJSONInitializer> GetConverters(string url)
        {
            List<IDKJSONInitializer> results = new List<IDKJSONInitializer>();
            foreach (var converter in Converters)
            {
                if (converter.URL != url)
                {
                    continue;
                }

                results.Add(converter);
            }
            return results;
        }

        public IEnumerator<IDKJSONInitializer> GetEnumerator()
        {
            // Enumerates the stored list directly, so changing that list during a foreach throws
            // as List enumeration does.
            return ((IEnumerable<IDKJSONInitializer>)Converters).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)Converters).GetEnumerator();
        }
    }
}
