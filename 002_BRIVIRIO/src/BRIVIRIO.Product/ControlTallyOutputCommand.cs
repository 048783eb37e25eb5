/*
 * Carries a tally-output relay command made of a memo, a delay and a group of tally pins. Clone
 * copies the pins through TallyPinGroup.Clone, which clones each pin, and copies the memo and
 * delay as they are.
 */
namespace BRIVIRIO.Product
{
    public class ControlTallyOutputCommand : ExternalCommand
    {
        public TallyPinGroup TallyPins { get; private set; }

        public ControlTallyOutputCommand(string memo, int delay, TallyPinGroup tallyPins)
        {
            this.Memo = memo;
            this.Delay = delay;
            this.TallyPins = tallyPins;
        }

        public ControlTallyOutputCommand Clone()
        {
            var copiedList = this.TallyPins.Clone();
            return new ControlTallyOutputCommand(this.Memo, this.Delay, copiedList);
        }
    }
}
