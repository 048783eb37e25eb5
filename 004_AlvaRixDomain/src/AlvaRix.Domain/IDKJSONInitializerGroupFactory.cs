/*
 * Turns a product model into an initializer group. The model name is looked up in the injected
 * product/key pairs to get the "InitGroup" key, and a model-series fetcher is created for the
 * unit. The implementation chosen by that key then builds the group. SetDependency and
 * SetModelSeriesJSONFetcherFactory must both be called before Create, because Create uses both
 * stored values. ValidateKeys separately reports implementation keys that are missing from a given
 * list.
 */
using BRIVIRIO;
using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

public class IDKJSONInitializerGroupFactory : IProductAndKeyPairsDependency, IModelSeriesJSONFetcherFactoryDependency {
    public string Tag => "InitGroup";

    private dynamic ProductAndKeyPairs { get; set; }
    private ModelSeriesJSONFetcherFactory ModelSeriesJSONFetcherFactory { get; set; }

    /// <summary>
    ///     入力フォームに表示されている情報をベースにして初期化
    /// </summary>
    public IDKJSONInitializerGroup Create(ProductModelUnit productModelUnit) {
        var productName = productModelUnit.ProductModel;

        var key = GetKey(productName);


        var fetcher = ModelSeriesJSONFetcherFactory.Create(productModelUnit);

        // The helper is given the property name "Key", the looked-up key and the fetcher, and the
        // result's Create produces the group.
        var impl = TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IJSONInitializerGroupFactory>("Key", key, fetcher);

        return impl.Create();
    }

    public void SetDependency(dynamic productAndKeyPairs) {
        ProductAndKeyPairs = productAndKeyPairs;
    }

    public void SetModelSeriesJSONFetcherFactory(ModelSeriesJSONFetcherFactory modelSeriesJSONFetcherFactory) {
        ModelSeriesJSONFetcherFactory = modelSeriesJSONFetcherFactory;
    }

    /// <summary>
    ///     指定されたキーに含まれていない実装のキーを取得
    /// </summary>
    public ImpletentedValidationResult ValidateKeys(string[] keys) {
        var impls = TypeHelper.GetImplementInstances<IJSONInitializerGroupFactory>();

        var result = new ImpletentedValidationResult();

        foreach (var impletentedInstance in impls) {
            var key = impletentedInstance.Key;
            // This is an exact, case-sensitive comparison, so an empty keys array reports every
            // implementation key.
            bool isExist = keys.Any(s => s == impletentedInstance.Key);

            if (!isExist) {
                result.Add(key);
            }
        }

        return result;
    }

    /// <summary>
    /// Productが一致するものをProductAndKeyPairsから取得してTagの値をキーとする
    /// </summary>
    private string GetKey(string product) {
        Func<dynamic, bool> predicate = data => data.Product == product;

        // Tag names the value to read, so the first pair whose Product equals the model name gives
        // its "InitGroup" entry.
        return DynamicHelper.FirstDynamic(ProductAndKeyPairs.Keys, predicate)[Tag];
    }
}
