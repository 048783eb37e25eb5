// Stand-in for the maker's BRIVIRIOFlux library (not available): written from its callers in this project.
namespace BRIVIRIOFlux
{
    /// <summary>
    /// One dispatch: the path of the item it changes and its new value.
    /// </summary>
    public class APIData
    {
        public string Path { get; private set; }

        public object Value { get; private set; }

        public APIData(string path, object value)
        {
            Path = path;
            Value = value;
        }
    }
}
