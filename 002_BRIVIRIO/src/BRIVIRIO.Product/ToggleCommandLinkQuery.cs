/*
 * Reads the two command link planes and the toggle and startup pattern values of one toggle
 * setting from a ProductModelUnit, using the paths stored in ToggleCommandLinkSetting.
 */
namespace BRIVIRIO.Product
{
    public class ToggleCommandLinkQuery
    {
        private ToggleCommandLinkSetting Settings { get; set; }
        private ProductModelUnit Unit { get; set; }

        public ToggleCommandLinkQuery(ProductModelUnit unit, ToggleCommandLinkSetting settings)
        {
            this.Unit = unit;
            this.Settings = settings;
        }

        public CommandLink GetPlaneA()
        {
            // The cast throws InvalidCastException if the non-null value at the path is not a
            // CommandLink; the same holds for PatternValue below.
            return (CommandLink)this.Unit.GetValue(this.Settings.PlaneAPath);
        }

        public CommandLink GetPlaneB()
        {
            return (CommandLink)this.Unit.GetValue(this.Settings.PlaneBPath);
        }

        public PatternValue GetToggle()
        {
            return (PatternValue)this.Unit.GetValue(this.Settings.TogglePath);
        }

        public PatternValue GetStartup()
        {
            return (PatternValue)this.Unit.GetValue(this.Settings.StartupPath);
        }
    }
}
