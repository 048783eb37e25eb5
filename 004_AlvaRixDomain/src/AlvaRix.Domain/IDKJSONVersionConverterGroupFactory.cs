/*
 * Builds the VersionConverterGroup for a product. The product model is looked up in the stored
 * product/key pairs to get the key stored under this class's Tag, and that key, compared against
 * the Key property, selects an IJSONVersionConverterGroupFactory whose Create produces the group.
 * SetDependency must supply the pairs before Create is called.
 */
using BRIVIRIO.Product;
using BRIVIRIO.Utility;
using AlvaRix.Utilities;
using System;

namespace AlvaRix.Domain
{
    /// <summary>
    /// VersionConverterGroup型インスタンスファクトリーを表します。
    /// </summary>
    public class IDKJSONVersionConverterGroupFactory: IProductAndKeyPairsDependency
    {
        public string Tag => "VersionConvertGroup";
        private object ProductAndKeyPairs { get; set; }

        public VersionConverterGroup Create(ProductModelUnit productModelUnit)
        {
            var product = productModelUnit.ProductModel;
            var key = GetKey(product);
            return TypeHelper
                .GetInstanceOfEqualsPropertyInImplementTypes<IJSONVersionConverterGroupFactory>(
                    nameof(IJSONVersionConverterGroupFactory.Key),
                    key
                )
                .Create();
        }

        public void SetDependency(object productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
        }

        /// <summary>
        /// 設定情報からProductに対するキーを取得します。
        /// </summary>
        private string GetKey(string product)
        {
            Func<dynamic, bool> predicate = s => s.Product == product;
            dynamic data = ProductAndKeyPairs;
            // Takes the first entry in Keys whose Product equals the model and reads its
            // "VersionConvertGroup" value. For example, a model mapped to "MSD-V4" selects
            // MSD_VSeriesVersionConverterGroupFactory.
            return DynamicHelper.FirstDynamic(data.Keys, predicate)[Tag];
        }
    }



}
