/*
 * Wires the save chain bottom up, from device action into project action into solution action,
 * building new instances on every call to Create.
 */
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    internal class SaveSolutionActionFactory
    {
        private SaveDeviceAction SaveDeviceAction { get; set; }
        private SaveProjectAction SaveProjectAction { get; set; }

        public SaveSolutionAction Create() {
            this.SaveDeviceAction = new SaveDeviceAction();
            this.SaveProjectAction = new SaveProjectAction(this.SaveDeviceAction);
            return new SaveSolutionAction(this.SaveProjectAction);
        }
    }
}
