/*
 * Registers solution device settings, and actions that take those settings.
 */
namespace AlvaRix.Domain
{
    public interface ISolutionDevicesSettingsEventRegister
    {
        void Register(SolutionDevicesSettings solutionDevicesSettings);
        void AddEventRegisterAction(Action<SolutionDevicesSettings> action);
    }
}
