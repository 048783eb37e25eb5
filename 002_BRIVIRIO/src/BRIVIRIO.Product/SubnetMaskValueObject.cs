/*
 * Wraps a subnet mask string as given, unvalidated; ToString returns that same text.
 */
namespace BRIVIRIO.Product
{
    public class SubnetMaskValueObject
    {
        public string Value { get; private set; }

        public SubnetMaskValueObject(string value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
