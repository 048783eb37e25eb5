/*
 * Holds a condition type with an untyped tag; the converter sets a string tag, or null when no
 * keyword matched.
 */
namespace BRIVIRIO.Product
{
    public class ExecutionConditionTag
    {
        public ExecutionConditionType Type { get; private set; }
        public object Tag { get; private set; }
        public ExecutionConditionTag(ExecutionConditionType type, object tag)
        {
            this.Type = type;
            this.Tag = tag;
        }
    }
}
