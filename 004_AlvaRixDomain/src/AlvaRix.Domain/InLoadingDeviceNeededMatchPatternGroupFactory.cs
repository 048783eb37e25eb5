/*
 * Picks the in-loading device match pattern group for a product model by looking up its key under
 * the InLoadingDeviceMatch tag in the injected product/key table. That key is handed as the Key
 * value to the TypeHelper lookup over IModelSeriesInLoadingDeviceMatchesGroupFactory implementers.
 * SetDependency must run before Create. ValidateKeys works the other way round, reporting
 * implementer keys that are absent from a given list.
 */
using System;
using System.Linq;

using AlvaRix.Utilities;

using BRIVIRIO.Utility;
using BRIVIRIO.Product;

namespace AlvaRix.Domain
{
    public class InLoadingDeviceNeededMatchPatternGroupFactory : IProductAndKeyPairsDependency
    {
        public string Tag
        {
            get
            {
                return "InLoadingDeviceMatch";
            }
        }

        private dynamic ProductAndKeyPairs
        {
            get;
            set;
        }

        public InLoadingDeviceNeededMatchPatternGroup Create(ProductModelUnit productModelUnit)
        {
            var productModel = productModelUnit.ProductModel;
            var key = GetKey(productModel);

            return TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IModelSeriesInLoadingDeviceMatchesGroupFactory>("Key", key)
                .Create();
        }

        public void SetDependency(object productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }

        public ImpletentedValidationResult ValidateKeys(string[] keys)
        {
            var implementInstances = TypeHelper.GetImplementInstances<IModelSeriesInLoadingDeviceMatchesGroupFactory>();
            var results = new ImpletentedValidationResult();


            // Every implementer whose Key is missing from keys is added. For example, keys
            // {"ICP-V4"} checked against the ICP-V4 and MSD-V implementers yields MSD-V, and an
            // empty array yields every implementer key.
            foreach (var implementedInstance in implementInstances)
            {
                var newKey = implementedInstance.Key;
                if (!keys.Any(s => s == implementedInstance.Key))
                {
                    results.Add(newKey);
                }
            }

            return results;
        }

        private string GetKey(string product)
        {
            Func<dynamic, bool> func = data => data.Product == product;

            return DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, func)[Tag];
        }
    }
}
