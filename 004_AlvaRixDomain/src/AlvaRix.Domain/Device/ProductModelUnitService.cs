/*
 * Applies a property update for one product. It stores the current value when an updater exists
 * for the property, and resets menus when the property is an initialization trigger. It then runs
 * the property's linkers and copy actions for the reported port.
 */
using BRIVIRIO;
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class ProductModelUnitService
    {
        public string ProductID { get; private set; }
        private PropertyUpdaterGroup PropertyUpdaters { get; set; }
        private MenuInitializerGroup MenuInitializers { get; set; }
        private BRIVIRIOPropertyLinkerGroup PropertyLinkers { get; set; }
        private BRIVIRIOPropertyCopyActionGroup PropertyCopyActions { get; set; }

        public ProductModelUnitService(string productID, PropertyUpdaterGroup aPIDataUpdaters, MenuInitializerGroup menuInitializers, BRIVIRIOPropertyLinkerGroup propertyLinkers, BRIVIRIOPropertyCopyActionGroup propertyCopyActions)
        {
            this.ProductID = productID;
            this.PropertyUpdaters = aPIDataUpdaters;
            this.MenuInitializers = menuInitializers;
            this.PropertyLinkers = propertyLinkers;
            this.PropertyCopyActions = propertyCopyActions;
        }


        public void Update(string propertyName, BRIVIRIOPropertyAPIData propertyData)
        {
            if (this.PropertyUpdaters.ContainsKey(propertyName))
            {
                // Properties without an updater skip only this step; the initialization, linking
                // and copying below still run.
                this.PropertyUpdaters.UpdateCurrentValue(propertyName, propertyData.Command_id, propertyData.CurrentValue, propertyData.Port);
            }

            // API Dataの戻り値によっては初期化する
            var initializerKey = MenuInitializerKey.GetKey(propertyName, propertyData);
            if (!string.IsNullOrEmpty(initializerKey))
            {
                this.MenuInitializers.InitMenu(initializerKey, propertyData.Port);
            }

            // Linkers and copy actions run for every property name, whether or not it had an
            // updater, and after any menu reset.
            this.PropertyLinkers.Link(propertyName, propertyData.Port);
            this.PropertyCopyActions.Copy(propertyName, propertyData.Port, propertyData);
        }
    }
}
