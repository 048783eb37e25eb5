/*
 * Names one toggle command link setting and holds the four value paths. ToggleCommandLinkQuery
 * reads through these paths and ToggleCommandLinkUpdater writes through them, so both address the
 * same entries.
 */
namespace BRIVIRIO.Product
{
    public class ToggleCommandLinkSetting
    {
        public string Name { get; private set; }

        public string PlaneAPath { get; private set; }

        public string PlaneBPath { get; private set; }
        public string TogglePath { get; private set; }
        public string StartupPath { get; private set; }

        public ToggleCommandLinkSetting(string name, string planeAPath, string planeBPath, string togglePath, string startupPath)
        {
            this.Name = name;
            this.PlaneAPath = planeAPath;
            this.PlaneBPath = planeBPath;
            this.TogglePath = togglePath;
            this.StartupPath = startupPath;
        }
    }
}
