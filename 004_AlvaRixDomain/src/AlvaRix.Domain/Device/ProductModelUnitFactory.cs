/*
 * Builds ProductModelUnit instances from a product name, version and property array, and wires
 * each into the rest of the domain. Create gives the unit a fresh GUID, turns the properties into
 * store nodes and subscribes the unit to the dispatcher. It then applies option connectors when
 * the product model has an option service, and adds the unit to the video area design when a
 * matching pattern exists. Finally it hands the unit to the optional creating callback.
 */
using BRIVIRIO;
using BRIVIRIO.Product;
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class ProductModelUnitFactory
    {
        private Dispatcher Dispatcher { get; set; }
        private OptionServiceFactory OptionServiceFactory { get; set; }
        private Action<ProductModelUnit>? CreatingAction { get; set; }
        private VideoAreaDesignService VideoAreaDesignService { get; set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dispatcher"></param>
        public ProductModelUnitFactory(Dispatcher dispatcher, OptionServiceFactory optionServiceFactory, VideoAreaDesignService videoAreaDesignService, Action<ProductModelUnit>? creatingAction = null)
        {
            this.Dispatcher = dispatcher;
            this.OptionServiceFactory = optionServiceFactory;
            this.VideoAreaDesignService = videoAreaDesignService;
            this.CreatingAction = creatingAction;
        }


        public ProductModelUnit Create(string product, string version, ProductModelUnitProperty[] properties, OptionConnectorGroup? optionConnectors = null)
        {
            // A new GUID is made per call, so units built from identical arguments still get
            // distinct IDs.
            var id = ProductModelUnitID.GetID();
            var nodes = this.GetNodes(properties);
            var productModelUnit = new ProductModelUnit(id, product, nodes, version);
            // The option applier and video-area pattern below receive the same dispatcher the unit
            // is subscribed to here.
            productModelUnit.Subscribe(this.Dispatcher);

            this.IfNeededApplyOption(productModelUnit, optionConnectors); 
            this.IfNeededVideoAreaDesignAddItem(productModelUnit);

            // The callback runs last, so it sees the unit after options and video-area placement
            // have been applied; a null callback is skipped.
            if (this.CreatingAction != null)
            {
                this.CreatingAction.Invoke(productModelUnit);
            }

            return productModelUnit;
        }


        /// <summary>
        /// StoreNodeCollectionを作る
        /// </summary>
        /// <returns></returns>
        private StoreNodeCollection GetNodes(ProductModelUnitProperty[] properties)
        {
            var storeNodeCollection = new StoreNodeCollection();

            foreach (var item in properties)
            {
                var domain = item.PropertyID;
                // The property value is passed both as the JSON type argument and as the analyzed
                // argument of StoreNode; the other two arguments are null.
                var jsonType = item.Value;
                var analyzed = item.Value;
                storeNodeCollection.Add(new StoreNode(domain, jsonType, null, analyzed, null));
            }

            return storeNodeCollection;
        }


        /// <summary>
        /// 必要ならO/Pの数を調整
        /// </summary>
        /// <param name="productModelUnit"></param>
        /// <param name="optionConnectors"></param>
        private void IfNeededApplyOption(ProductModelUnit productModelUnit, OptionConnectorGroup? optionConnectors)
        {
            var optionService = this.OptionServiceFactory.CreateService(productModelUnit.ProductModel);

            // A null service means this step is skipped and no applier runs; a null
            // optionConnectors is passed through to the applier as is.
            if (optionService != null)
            {
                optionService.CreateOptionApplier().Apply(productModelUnit, this.Dispatcher, optionConnectors);
            }
        }


        /// <summary>
        /// 必要ならビデオレイアウトデザインの配置アイテムに自身を追加
        /// </summary>
        /// <param name="productModelUnit"></param>
        private void IfNeededVideoAreaDesignAddItem(ProductModelUnit productModelUnit)
        {
            var videoAreaDesignAddItemPattern = this.VideoAreaDesignService.CreateAddItemPattern(productModelUnit);

            if (videoAreaDesignAddItemPattern != null)
            {
                videoAreaDesignAddItemPattern.AddItem(productModelUnit, this.Dispatcher);
            }
        }
    }
}
