/*
 * Binds two named properties into a pair whose linking behaviour comes entirely from injected
 * delegates. Link resolves a port index for the base property, fetches the JSON for both
 * properties by name, and passes all three to the link delegate, returning whatever it produces.
 * No delegate is checked for null, so each must be supplied before Link is called.
 */
using System;

using Newtonsoft.Json.Linq;

namespace AlvaRix.Domain
{
    public class BRIVIRIOPropertyLinker
    {
        public string BasePropertyName
        {
            get;
            private set;
        }

        public string TargetPropertyName
        {
            get;
            private set;
        }

        public Func<int, dynamic, dynamic, dynamic> LinkMethod
        {
            get;
            private set;
        }

        private Func<string, string, int> GetPortIndexMethod
        {
            get;
            set;
        }

        private Func<string, dynamic> GetJSONMethod
        {
            get;
            set;
        }

        public BRIVIRIOPropertyLinker(string basePropertyName, string targetPropertyName, Func<int, dynamic, dynamic, dynamic> linkMethod, Func<string, string, int> getPortIndexMethod, Func<string, dynamic> getJSONMethod)
        {
            BasePropertyName = basePropertyName;
            TargetPropertyName = targetPropertyName;
            LinkMethod = linkMethod;
            GetPortIndexMethod = getPortIndexMethod;
            GetJSONMethod = getJSONMethod;
        }

        /// <summary>
        /// Only the pattern's link delegate is copied; the pattern object itself is not kept.
        /// </summary>
        public static BRIVIRIOPropertyLinker CreateFromIDKJSONLinkPattern(string basePropertyName, string targetPropertyName, IDKJSONLinkPattern pattern, Func<string, string, int> getPortIndexMethod, Func<string, dynamic> getJSONMethod)
        {
            return new BRIVIRIOPropertyLinker(basePropertyName, targetPropertyName, pattern.LinkMethod, getPortIndexMethod, getJSONMethod);
        }

        public dynamic Link(string port)
        {
            // The base property name goes in as the url argument, so the port index is resolved
            // against the base side only; if the delegate maps (base, port) to 2, LinkMethod
            // receives 2 along with both JSON objects.
            var portIndex = GetPortIndex(BasePropertyName, port);

            dynamic baseJSON = GetJSONMethod(BasePropertyName);
            dynamic targetJSON = GetJSONMethod(TargetPropertyName);

            var result = LinkMethod(portIndex, baseJSON, targetJSON);

            return result;
        }

        public int GetPortIndex(string url, string port)
        {
            return GetPortIndexMethod(url, port);
        }
    }
}
