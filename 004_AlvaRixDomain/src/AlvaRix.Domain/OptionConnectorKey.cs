/*
 * Immutable-from-outside pair that identifies one connector by its type and number.
 */
using System;

namespace AlvaRix.Domain
{
    public class OptionConnectorKey
    {
        public OptionConnectorType Type { get; private set; }

        public int Number { get; private set; }

        public OptionConnectorKey(OptionConnectorType type, int number)
        {
            Type = type;
            Number = number;
        }
    }
}
