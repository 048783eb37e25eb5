/*
 * Builds the response temporary action group for a product. It looks up the unit's model in the
 * product and key pairs, takes the key under Tag, constructs the IResponseTemporaryActionGroup
 * implementation whose Key equals that key with the unit, and calls Create. SetDependency must
 * come first, because GetKey reads ProductAndKeyPairs.
 */
using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
    public class ResponseTemporaryActionGroupFactory : IProductAndKeyPairsDependency
    {
        public string Tag { get; } = "ResponseTemporaryGroup";

        private dynamic? ProductAndKeyPairs { get; set; }
        public ResponseTemporaryActionGroup Create(ProductModelUnit productModelUnit)
        {
            string model = productModelUnit.ProductModel;
            string key = GetKey(model);
            return TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IResponseTemporaryActionGroup>
                (nameof(IResponseTemporaryActionGroup.Key), key, new object?[] { productModelUnit }).Create();
        }

        public void SetDependency(object productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }

        /// <summary>
        /// Returns the Key of each implementation whose Key is missing from keys. For example,
        /// implementations keyed A and B, checked against keys {A}, give B.
        /// </summary>
        public ImpletentedValidationResult ValidateKeys(string[] keys)
        {
            var impletentedTypes = TypeHelper.GetImplementInstances<IResponseTemporaryActionGroup>();
            var result = new ImpletentedValidationResult();
            foreach (var impletentedInstance in impletentedTypes)
            {
                string typeName = impletentedInstance.Key;
                bool any = keys.Any(s => s == impletentedInstance.Key);
                if (any == false)
                {
                    result.Add(typeName);
                }
            }
            return result;
        }
        private string GetKey(string product)
        {
            var predicate = new Func<dynamic, bool>(data => data.Product == product);
            return DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, predicate)[Tag];
        }
    }
}
