/*
 * The write side of a toggle command link. Each update wraps the new value with its path from
 * ToggleCommandLinkSetting in APIData and sends it through the Dispatcher.
 */
using BRIVIRIOFlux;

namespace BRIVIRIO.Product
{
    public class ToggleCommandLinkUpdater
    {
        private ToggleCommandLinkSetting Settings { get; set; }

        private Dispatcher Dispatcher { get; set; }
        public ToggleCommandLinkUpdater(Dispatcher dispatcher, ToggleCommandLinkSetting settings)
        {
            this.Settings = settings;
            this.Dispatcher = dispatcher;
        }

        public void UpdatePlaneA(CommandLink planeA)
        {
            // The path comes from the same setting the query reads, so what is dispatched here is
            // addressed by the same path that GetPlaneA reads.
            var data = new APIData(this.Settings.PlaneAPath, planeA);
            this.Dispatcher.Dispatch(data);
        }

        public void UpdatePlaneB(CommandLink planeB)
        {
            var data = new APIData(this.Settings.PlaneBPath, planeB);
            this.Dispatcher.Dispatch(data);
        }

        public void UpdateToggle(PatternValue toggle)
        {
            // Toggle and startup carry PatternValue rather than CommandLink, matching the casts on
            // the query side.
            var data = new APIData(this.Settings.TogglePath, toggle);
            this.Dispatcher.Dispatch(data);
        }

        public void UpdateStartup(PatternValue startup)
        {
            var data = new APIData(this.Settings.StartupPath, startup);
            this.Dispatcher.Dispatch(data);
        }
    }
}
