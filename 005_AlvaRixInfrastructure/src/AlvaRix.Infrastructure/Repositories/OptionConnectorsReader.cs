/*
 * Returns ProgramFileName.OptionConnectorsFile parsed as untyped JSON, or null when that file is
 * absent.
 */
using AlvaRix.Domain;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlvaRix.Infrastructure
{
    public class OptionConnectorsReader : IOptionConnectorsReader
    {
        public dynamic Read()
        {
            return JsonReader.GetJsonData(ProgramFileName.OptionConnectorsFile);
        }
    }
}
