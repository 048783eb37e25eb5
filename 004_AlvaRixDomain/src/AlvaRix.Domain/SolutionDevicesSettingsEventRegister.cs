/*
 * Keeps a list of subscription actions and runs them against the current SolutionDevicesSettings,
 * so handlers are attached both when an action is added and again each time a new settings object
 * is registered.
 */
namespace AlvaRix.Domain
{
    public class SolutionDevicesSettingsEventRegister : ISolutionDevicesSettingsEventRegister
    {
        private List<Action<SolutionDevicesSettings>> EventRegisterActions { get; set; }
            = new List<Action<SolutionDevicesSettings>>();

        private SolutionDevicesSettings SolutionDevicesSettings { get; set; }

        /// <summary>
        /// Each stored action runs again on every call, in the order added, so calling Register
        /// twice with the same object subscribes its handlers twice.
        /// </summary>
        public void Register(SolutionDevicesSettings solutionDevicesSettings)
        {
            SolutionDevicesSettings = solutionDevicesSettings;
            foreach (var action in EventRegisterActions)
            {
                action(solutionDevicesSettings);
            }
        }

        public void AddEventRegisterAction(Action<SolutionDevicesSettings> action)
        {
            EventRegisterActions.Add(action);
            // Runs immediately with the current value, which is null until Register has been
            // called, so actions must handle a null argument.
            action(SolutionDevicesSettings);
        }
    }
}
