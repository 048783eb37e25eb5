// Stand-in for the maker's BRIVIRIOFlux library (not available): written from its callers in this project.
namespace BRIVIRIOFlux
{
    /// <summary>
    /// Delivers each dispatch to every store that registered with it.
    /// </summary>
    public class Dispatcher
    {
        private readonly List<Action<APIData>> stores = new List<Action<APIData>>();

        public void Register(Action<APIData> store)
        {
            lock (stores) stores.Add(store);
        }

        public void Dispatch(APIData data)
        {
            Action<APIData>[] targets;
            lock (stores) targets = stores.ToArray();
            foreach (var store in targets) store(data);
        }

        public void Dispatch(string path, object value)
        {
            Dispatch(new APIData(path, value));
        }

        /// <summary>
        /// A dispatch that names the kind of item it changes; the stores here hold one kind, so it is delivered as the others.
        /// </summary>
        public void Dispatch(string itemType, string path, object value)
        {
            Dispatch(path, value);
        }
    }
}
