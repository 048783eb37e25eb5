/*
 * A command link that cannot be changed: the event's name and number, the execution condition
 * parsed for that event, and the commands it links to.
 */
namespace BRIVIRIO.Product
{
    public class CommandLink
    {
        public string Name { get; private set; }
        public int EventNo { get; private set; }
        public ExecutionConditionTag ExecutionConditionTag { get; private set; }
        public LinkTargetCommandGroup LinkTargets { get; private set; }
        public CommandLink(string name, int eventNo, ExecutionConditionTag executionConditionTag, LinkTargetCommandGroup linkTargets)
        {
            this.Name = name;
            this.EventNo = eventNo;
            this.ExecutionConditionTag = executionConditionTag;
            // Can be null when CommandLinkCreator.Create is called without targets.
            this.LinkTargets = linkTargets;
        }
    }
}
