/*
 * Accumulates the names of targets reported as not implemented, keeping call order and duplicates.
 */
using System.Collections.Generic;
#nullable enable
namespace AlvaRix.Domain
{
    public class ImplemententedValidationResult
    {
        private List<string> NotImplementedTargets { get; set; } = new List<string>();

        public void Add(string notImplementedTarget)
        {
            this.NotImplementedTargets.Add(notImplementedTarget);
        }
    }
}
