using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// Holds a list of receive-check flags. Create always builds 32 entries numbered 1 to 32 and
    /// flags those that appear in its arguments. Default is an empty list, not 32 unflagged
    /// entries.
    /// </summary>
    public class ReceiveCheckCommandGroup
    {
        private List<ReceiveCheckCommand> ReceiveCheckCommands { get; set; }

        public ReceiveCheckCommandGroup(IEnumerable<ReceiveCheckCommand> receiveCheckCommands)
        {
            ReceiveCheckCommands = new List<ReceiveCheckCommand>();
            // AddRange copies the items into a new list. A null argument throws
            // ArgumentNullException.
            ReceiveCheckCommands.AddRange(receiveCheckCommands);
        }

        /// <summary>
        /// 1≦N≦32となるNを0個以上任意に指定する事で、ReceiveCheckCommandGroupを生成します。
        /// </summary>
        /// <param name="checkNumber"></param>
        /// <returns></returns>
        public static ReceiveCheckCommandGroup Create(params int[] checkNumber)
        {
            List<ReceiveCheckCommand> cheks = new List<ReceiveCheckCommand>();
            for (int i = 1; i <= 32; i++)
            {
                // Numbers outside 1 to 32 are ignored, and duplicates have no extra effect. For
                // example, Create(3, 3, 40) gives 32 entries with only number 3 flagged.
                if (checkNumber.Contains<int>(i))
                {
                    cheks.Add(new ReceiveCheckCommand(i, true));
                }
                else
                {
                    cheks.Add(new ReceiveCheckCommand(i, false));
                }
            }
            return new ReceiveCheckCommandGroup(cheks);
        }

        public static ReceiveCheckCommandGroup Default
        {
            get
            {
                return new ReceiveCheckCommandGroup(new List<ReceiveCheckCommand>());
            }
        }

        public ReceiveCheckCommandGroup Clone()
        {
            // Copies the list but shares the entries. They have private setters, so they cannot be
            // changed through either group.
            return new ReceiveCheckCommandGroup(this.ReceiveCheckCommands);
        }
    }
}
