/*
 * Finds the selected resolution by reading the JSON stored under one fixed property name through
 * IProductJSONFetcher. It then matches that JSON's id against a ResolutionPixelGroup, and every
 * call fetches the JSON again.
 */
using System.Linq;

namespace AlvaRix.Domain
{
    public class ResolutionFetcher : IResolutionFetcher
    {
        private IProductJSONFetcher JSONFetcher { get; set; }
        private string ResolutionPropertyName { get; set; }
        private ResolutionPixelGroup ResolutionPixels { get; set; }

        public ResolutionFetcher(IProductJSONFetcher jSONFetcher, string resolutionPropertyName, ResolutionPixelGroup resolutionPixels)
        {
            JSONFetcher = jSONFetcher;
            ResolutionPropertyName = resolutionPropertyName;
            ResolutionPixels = resolutionPixels;
        }

        public ResolutionPixel GetResolution(int index)
        {
            dynamic resolutionJson = JSONFetcher.GetJson(ResolutionPropertyName);
            // Param[index].Current is a position in Data, so Current 2 selects Data[2].id.
            int current = (int)resolutionJson.Param[index].Current;
            string id = resolutionJson.Data[current].id;
            // First throws if no entry in ResolutionPixels has that ID.
            return ResolutionPixels.First(s => s.ID == id);
        }

        public int GetResolutionIndexMax()
        {
            dynamic resolutionJson = JSONFetcher.GetJson(ResolutionPropertyName);
            // A Param with 3 entries gives 2, the highest index GetResolution accepts.
            return resolutionJson.Param.Count - 1;
        }
    }
}
