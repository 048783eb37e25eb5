using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BRIVIRIO.Product
{
    public class PortNumberTable : ReadOnlyDictionary<string, int>
    {
        public PortNumberTable(Dictionary<string, int> portNumberTable)
            : base(portNumberTable)
        {
        }
    }
}
