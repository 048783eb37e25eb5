/*
 * Holds the name and execution condition of one event, as read from XML by the converter and
 * looked up by CommandLinkCreator.
 */
using BRIVIRIO.Utility;

namespace BRIVIRIO.Product
{
    public class CommandLinkInfo
    {
        public string Name { get; private set; }
        public ExecutionConditionTag ExecutionConditionTag { get; private set; }
        public CommandLinkInfo(string name, ExecutionConditionTag executionConditionTag)
        {
            this.Name = name;
            this.ExecutionConditionTag = executionConditionTag;
        }
    }
}
