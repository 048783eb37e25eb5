/*
 * An enumerable wrapper over a list of operation lock targets.
 */
using System.Collections.Generic;

namespace BRIVIRIO.Product
{
    public class OperationLockTargetGroup : IEnumerable<OperationLockTarget>
    {
        private List<OperationLockTarget> OperationLockModes { get; set; }

        public OperationLockTargetGroup(List<OperationLockTarget> targets)
        {
            // Kept by reference rather than copied, so enumeration reflects whatever the caller's
            // list holds at that moment.
            this.OperationLockModes = targets;
        }

        public IEnumerator<OperationLockTarget> GetEnumerator()
        {
            return this.OperationLockModes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.OperationLockModes.GetEnumerator();
        }
    }
}
