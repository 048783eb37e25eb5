/*
 * Routes updates to updaters chosen by URL, compared with exact string equality against each
 * updater's GetURL, and drops the call when nothing matches.
 */
namespace AlvaRix.Domain
{
    public class PropertyUpdaterGroup
    {
        private List<PropertyUpdater> Updaters { get; set; }

        public PropertyUpdaterGroup(List<PropertyUpdater> updaters)
        {
            Updaters = updaters;
        }

        /// <summary>
        /// With no matching updater this returns quietly and nothing is dispatched.
        /// </summary>
        public void UpdateCurrentValue(string url, string[] command_id, string[] value, string port)
        {
            var updater = GetUpdater(url);
            if (updater == null)
                return;
            updater.UpdateCurrentValue(command_id, value, port);
        }

        public void UpdateJson(string url, dynamic json)
        {
            var updaters = GetUpdaters(url);
            if (updaters == null)
                return;
            if (updaters.Count == 0)
                return;
            // Only the first updater whose URL matches receives the JSON, even when several match.
            updaters[0].UpdateJson(json);
        }

        public bool ContainsKey(string url)
        {
            return Updaters.Any(s => s.GetURL() == url);
        }

        /// <summary>
        /// The loop does not stop at a match, so with two updaters on the same URL the later one in
        /// the list is returned; null means no match.
        /// </summary>
        private PropertyUpdater GetUpdater(string url)
        {
            PropertyUpdater ret = null;
            foreach (var updater in Updaters)
            {
                if (updater.GetURL() != url)
                    continue;
                ret = updater;
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty list rather than null when nothing matches, keeping the list order.
        /// </summary>
        private List<PropertyUpdater> GetUpdaters(string url)
        {
            List<PropertyUpdater> ret = new List<PropertyUpdater>();
            foreach (var updater in Updaters)
            {
                if (updater.GetURL() != url)
                    continue;
                ret.Add(updater);
            }
            return ret;
        }
    }
}
