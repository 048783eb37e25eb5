/*
 * Builds a ProductModelValueObjectCreator for one product. From the same product model table it
 * builds a SettingItemInfoTree and a creator ReadOnlyTree and pairs them. Both builders walk the
 * same menu elements, so one full path names the same setting in both trees.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    internal class ProductModelValueObjectCreatorBuilder
    {
        private Dictionary<string, XElement> ProductModelTable { get; set; }

        public ProductModelValueObjectCreatorBuilder(Dictionary<string, XElement> productModelTable)
        {
            if (productModelTable == null)
            {
                // A null table is rejected here, before Build can fail on it later.
                throw new ArgumentNullException();
            }
            this.ProductModelTable = productModelTable;
        }

        public ProductModelValueObjectCreator Build(string productName)
        {
            SettingItemInfoTreeBuilder infoTreeBuilder = new SettingItemInfoTreeBuilder(ProductModelTable);
            var infoTree = infoTreeBuilder.Build(productName);

            CreatorTreeBuilder creatorTreeBuilder = new CreatorTreeBuilder(ProductModelTable);
            var creatorTree = creatorTreeBuilder.Build(productName);

            return new ProductModelValueObjectCreator(infoTree, creatorTree);
        }
    }
}
