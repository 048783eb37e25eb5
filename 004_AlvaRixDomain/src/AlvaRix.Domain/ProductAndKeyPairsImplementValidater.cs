/*
 * Checks that the product/key pairs contain an entry whose Key matches the Tag of each
 * IProductAndKeyPairsDependency implementation. It returns false at the first Tag without a match.
 */
using BRIVIRIO.Utility;
using AlvaRix.Utilities;
using System;
using System.Linq;

namespace AlvaRix.Domain
{
    public class ProductAndKeyPairsImplementValidater
    {
        private dynamic ProductAndKeyPairs { get; set; }

        /// <summary>
        /// IProductAndKeyPairsDependencyの実装を検証します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            //すべての実装のTagに対応するキーが存在するか検証
            var implements = TypeHelper.GetImplementInstances<IProductAndKeyPairsDependency>();

            foreach (var dependency in implements) {
                Func<dynamic, bool> predicate = s => s.Key == dependency.Tag;
                if (!DynamicHelper.Any(ProductAndKeyPairs, predicate)) return false;
            }

            // Also reached when there are no implementations at all.
            return true;
        }
    }
}
