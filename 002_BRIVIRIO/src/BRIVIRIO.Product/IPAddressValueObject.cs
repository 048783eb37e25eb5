/*
 * Wraps an IP address string as given, unvalidated; ToString returns that same text.
 */
namespace BRIVIRIO.Product
{
    public class IPAddressValueObject
    {
        public string Value { get; private set; }

        public IPAddressValueObject(string value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
