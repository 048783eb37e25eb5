/*
 * Immutable value holding an int Value, a Type string and a Name, built from Item elements by
 * ValueObjectSpecificConverter. Clone returns a new instance with the same three fields.
 */
using System.Runtime.CompilerServices;

namespace BRIVIRIO.Product
{
    public class PatternValue : ICloneable<PatternValue>, IPatternValue
    {
        public PatternValue(int value, string type, string name)
        {
            Value = value;
            Type = type;
            Name = name;
        }

        public int Value { get; private set; }

        public string Type { get; private set; }

        public string Name { get; private set; }

        public PatternValue Clone()
        {
            return new PatternValue(Value, Type, Name);
        }
    }
}
