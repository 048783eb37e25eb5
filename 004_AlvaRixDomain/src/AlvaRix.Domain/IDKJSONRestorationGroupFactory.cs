/*
 * Picks and runs the restoration factory for a product. SetDependency must supply the
 * product-to-key table before Create is called. Create maps the unit's product model to its
 * RestorationGroup key and asks TypeHelper for the IJSONRestorationGroupFactory implementation
 * whose Key equals it, built with the unit. ValidateKeys lists implementation keys that a given
 * key list lacks.
 */
using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;
namespace AlvaRix.Domain
{
    /// <summary>
    /// JSONマップを名前指定して、対象商品の処理を実施する
    /// </summary>
    public class IDKJSONRestorationGroupFactory : IProductAndKeyPairsDependency
    {
        /// <summary>
        /// Name of the field read from the matched table entry to get the factory key.
        /// </summary>
        public string Tag => "RestorationGroup";
        private dynamic ProductAndKeyPairs { get; set; }
        public IReadOnlyList<KeyValuePair<string, BRIVIRIOPropertyAPIData>> Create(ProductModelUnit productModelUnit)
        {
            string productModel = productModelUnit.ProductModel;
            // The key is looked up before the try, so a failure in that lookup reaches the caller
            // and is not turned into null.
            string key = GetKey(productModel);
            try
            {
                // 商品取得用のKeyを実装したInstanceを取得する
                IJSONRestorationGroupFactory instance = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IJSONRestorationGroupFactory>(nameof(IJSONRestorationGroupFactory.Key), key, productModelUnit);
                // When no implementation matched, Create is skipped and null is returned.
                return instance?.Create();
            }
            // 「KeyNotFoundException」はDynamicのInstanceが存在しない場合発生する為、
            // 対象が無ければ無視をする
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        public void SetDependency(dynamic productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }
        public ImpletentedValidationResult ValidateKeys(string[] keys)
        {
            IReadOnlyList<IJSONRestorationGroupFactory> implementTypes = TypeHelper.GetImplementInstances<IJSONRestorationGroupFactory>();
            ImpletentedValidationResult result = new ImpletentedValidationResult();
            foreach (IJSONRestorationGroupFactory impletentedInstance in implementTypes)
            {
                string impletentedInstanceKey = impletentedInstance.Key;
                // Each implementation key absent from keys is collected: with "ICP-V4" and "MSD-V"
                // implemented and keys {"MSD-V"}, the result holds "ICP-V4".
                if(!keys.Any(s=> s == impletentedInstance.Key))
                {
                    result.Add(impletentedInstanceKey);
                }
            }
            return result;
        }

        private string GetKey(string product)
        {
            Func<dynamic, bool> filter = data => data.Product == product;
            // Takes the first entry in ProductAndKeyPairs.Keys whose Product equals the model and
            // reads its RestorationGroup value.
            return DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, filter)[Tag];
        }
    }
}
