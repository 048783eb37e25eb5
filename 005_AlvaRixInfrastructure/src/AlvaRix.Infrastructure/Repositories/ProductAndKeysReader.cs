/*
 * Returns ProgramFileName.ProductAndKeyFile parsed as untyped JSON, or null when the file is
 * missing.
 */
using AlvaRix.Domain;
using Newtonsoft.Json;

namespace AlvaRix.Infrastructure
{
    public class ProductAndKeysReader : IProductAndKeyPairsReader
    {
        public dynamic Read()
        {
            return JsonReader.GetJsonData(ProgramFileName.ProductAndKeyFile);
        }
    }
}
