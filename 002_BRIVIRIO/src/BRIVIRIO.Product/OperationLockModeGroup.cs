/*
 * An enumerable wrapper over a list of operation lock modes.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class OperationLockModeGroup : IEnumerable<OperationLockMode>
    {
        private List<OperationLockMode> OperationLockModes { get; set; }

        public OperationLockModeGroup(List<OperationLockMode> targets)
        {
            // The list is stored by reference, not copied, so the caller's later changes appear
            // during enumeration.
            this.OperationLockModes = targets;
        }

        public IEnumerator<OperationLockMode> GetEnumerator()
        {
            return this.OperationLockModes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.OperationLockModes.GetEnumerator();
        }
    }
}
