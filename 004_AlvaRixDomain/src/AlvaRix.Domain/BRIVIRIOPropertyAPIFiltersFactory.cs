/*
 * Builds the property API filter group for a product. The product name is looked up in the
 * injected product-and-key pairs to get an "APIFilter" key, and that key selects an
 * IProductPropertyAPIFilterFactory implementation whose Create returns the group. SetDependency
 * must be called before Create, since the lookup reads the injected pairs.
 */
using BRIVIRIO.Utility;
using AlvaRix.Utilities;
using System;
using System.Linq;

namespace AlvaRix.Domain
{
    /// <summary>
    /// BRIVIRIOPropertyAPIFiltersFactoryはIDKPropertyAPIFilterGroupを生成するファクトリークラスです。
    /// </summary>
    public class BRIVIRIOPropertyAPIFiltersFactory : IProductAndKeyPairsDependency
    {
        public string Tag
        {
            get => "APIFilter";
        }

        private dynamic ProductAndKeyPairs { get; set; }

        public BRIVIRIOPropertyAPIFilterGroup Create(string product)
        {
            var key = GetKey(product);
            var factory = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IProductPropertyAPIFilterFactory>("Key", key);

            return factory.Create();
        }

        public void SetDependency(object productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }

        public ImplemententedValidationResult ValidateKeys(string[] keys)
        {
            var factories = TypeHelper.GetImplementInstances<IProductPropertyAPIFilterFactory>();

            var result = new ImplemententedValidationResult();
            foreach (var impletentedInstance in factories)
            {
                var key = impletentedInstance.Key;
                // Collects every factory key that is absent from keys; with factory keys A and B
                // and keys ["A"], the result holds only B.
                if (keys.Any(s => s == impletentedInstance.Key) == false)
                {
                    result.Add(key);
                }
            }
            return result;
        }

        private string GetKey(string product)
        {
            Func<dynamic, bool> predicate = data => data.Product == product;
            // Takes the first pair whose Product equals product and reads its entry named by Tag.
            return DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, predicate)[Tag];
        }
    }
}
