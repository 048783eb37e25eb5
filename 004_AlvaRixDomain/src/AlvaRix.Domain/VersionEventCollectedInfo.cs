/*
 * Builds a report of version events by finding interfaces matched by a name pattern and listing
 * the types that implement each one. Every interface becomes one indented JSON string, and the
 * strings are returned read-only in the order TypeHelper yields them.
 */
using System.Collections.ObjectModel;
using BRIVIRIO.Utility;

namespace AlvaRix.Domain
{
    public class VersionEventCollectedInfo
    {
        /// <summary>
        /// Accepts names such as "IAudioVersionEvent": a leading I, one or more letters or digits,
        /// then "VersionEvent" at the end; "AudioVersionEvent" is rejected.
        /// </summary>
        const string Pattern = @"^I[0-9a-zA-Z]+VersionEvent$";

        public static ReadOnlyCollection<string> GetTextLines() 
        {
            List<string> lines = new List<string>();
            var interfaces = TypeHelper.GetInterfaceTypesFromPattern(Pattern);
            foreach (var @interface in interfaces)
            {
                string[] names = TypeHelper.GetImplementTypes(@interface).Select(s => s.Name).ToArray();
                // Each entry spans several lines because of WriteIndented, for example name
                // "IXVersionEvent" with versions ["XV1","XV2"]; an interface with no
                // implementations gets an empty versions array.
                string line = System.Text.Json.JsonSerializer.Serialize(
                    new
                    {
                        name = @interface.Name,
                        versions = names
                    },
                    new System.Text.Json.JsonSerializerOptions
                    {
                        WriteIndented = true
                    }
                );
                lines.Add(line);
            }
            return new ReadOnlyCollection<string>(lines);
        }
    }
}
