/*
 * Reads a JSON file into an untyped Newtonsoft object and returns null when the file does not
 * exist. The second method runs the text through IDKAESCryption.Decrypt before parsing it.
 */
using AlvaRix.Domain;
using Newtonsoft.Json;
using System.IO;

namespace AlvaRix.Infrastructure
{
    public static class JsonReader
    {
        public static dynamic GetJsonData(string path)
        {
            if (!File.Exists(path)) return null;

            var text = File.ReadAllText(path);
            return  JsonConvert.DeserializeObject(text);
        }

        public static dynamic GetEncyptJsonData(string path)
        {
            if (!File.Exists(path)) return null;

            var text = File.ReadAllText(path);
            text = IDKAESCryption.Decrypt(text);
            return JsonConvert.DeserializeObject(text);
        }
    }
}
