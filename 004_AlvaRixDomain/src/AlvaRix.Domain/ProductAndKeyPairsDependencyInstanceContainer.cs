/*
 * Gathers an instance of each IProductAndKeyPairsDependency implementation through TypeHelper and
 * hands each one the same product/key pairs object at construction. Callers can later inject
 * further objects into those instances through a DependencyOptionGroup. Instances are looked up by
 * their exact runtime type.
 */
using BRIVIRIO.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    public class ProductAndKeyPairsDependencyInstanceContainer
    {
        private IReadOnlyList<IProductAndKeyPairsDependency> Dependencies { get; set; }
        private dynamic ProductAndKeyPairs { get; set; }
        private DependencyOptionGroup Options { get; set; }

        public ProductAndKeyPairsDependencyInstanceContainer(object productAndKeyPairs)
        {
            ProductAndKeyPairs = productAndKeyPairs;
            Initialize();
        }

        /// <summary>
        /// 初期化メソッドです。
        /// ここで、すべての型に対してProductAndKeyPairsの設定を行います。
        /// </summary>
        private void Initialize()
        {
            Dependencies = TypeHelper.GetImplementInstances<IProductAndKeyPairsDependency>();

            foreach (var item in Dependencies) {
                item.SetDependency(ProductAndKeyPairs);
            }
        }

        /// <summary>
        /// 指定された型のインスタンスを取得します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IProductAndKeyPairsDependency GetInstance(Type type)
        {
            // Compares exact types, so passing a base or interface type matches nothing, and First
            // then throws InvalidOperationException.
            return Dependencies.First(s => s.GetType() == type);
        }

        /// <summary>
        /// 設定すべきインターフェイス型群を設定します。
        /// </summary>
        /// <param name="options"></param>
        public void SetDependencyOptions(DependencyOptionGroup options)
        {
            Options = options;
            IfNeededApplyOptions();
        }

        private void IfNeededApplyOptions()
        {
            // With no options set, nothing is applied. Otherwise every held instance is offered to
            // every option, which sets it only where the option's type accepts that instance. Each
            // call to SetDependencyOptions re-applies using the new group.
            if (Options == null) return;

            foreach (var item in Dependencies) {
                Options.SetDependency(item);
            }
        }
    }
}
