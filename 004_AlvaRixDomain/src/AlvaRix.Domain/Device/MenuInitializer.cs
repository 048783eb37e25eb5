/*
 * Pushes current values for a fixed set of properties of one product to the UI through a
 * Dispatcher. For each property name it asks the initializer group for the current value, either
 * for a single port or for all ports. It then dispatches the result under the key
 * "productID,propertyName". Key names the initializer so MenuInitializerGroup can find it, and
 * IsOnlyPatternInitAllPorts tells that group which of the two methods to call.
 */
using BRIVIRIOFlux;

namespace AlvaRix.Domain
{
    public class MenuInitializer
    {
        /// <summary>
        /// 画面の初期化に利用する、初期化情報
        /// </summary>
        private IDKJSONInitializerGroup Initializers { get; set; }


        /// <summary>
        /// プロパーティの情報
        /// </summary>
        private List<string> PropertyNames { get; set; }


        /// <summary>
        /// プロダクトID
        /// </summary>
        private string ProductID { get; set; }


        /// <summary>
        /// Dispatcher
        /// </summary>
        private Dispatcher Dispatcher { get; set; }


        /// <summary>
        /// 初期化情報のキー
        /// </summary>
        public string Key { get; private set; }


        /// <summary>
        /// PortのみをALLに置き換えて初期化するかどうか
        /// </summary>
        public bool IsOnlyPatternInitAllPorts { get; private set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="initializers">初期化情報</param>
        /// <param name="propertyNames">プロパティの情報</param>
        /// <param name="productID">プロダクトID</param>
        /// <param name="dispatcher">テキストボックスなどを更新するために利用するDispatcher</param>
        public MenuInitializer(string key, IDKJSONInitializerGroup initializers, List<string> propertyNames, string productID, Dispatcher dispatcher, bool isOnlyPatternInitAllPorts = false)
        {
            this.Initializers = initializers;
            this.PropertyNames = propertyNames;
            this.ProductID = productID;
            this.Dispatcher = dispatcher;
            this.Key = key;
            this.IsOnlyPatternInitAllPorts = isOnlyPatternInitAllPorts;
        }


        /// <summary>
        /// 存在しているプロパティを更新する
        /// </summary>
        /// <param name="port">ポート番号</param>
        public virtual void InitMenu(string port)
        {
            try
            {
                foreach (var propertyName in this.PropertyNames)
                {
                    // Properties are handled in list order. If one call throws, the catch below
                    // ends the whole loop, so the properties after it are not dispatched and the
                    // error only reaches the console.
                    var stateInfos = this.Initializers.InitCurrentValue(propertyName, port);
                    // Example: product ID "P1" and property "property/inputtiming/active.json"
                    // give the dispatch key "P1,property/inputtiming/active.json".
                    var domainWithPropery = $"{this.ProductID},{propertyName}";
                    this.Dispatcher.Dispatch(domainWithPropery, stateInfos);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }


        /// <summary>
        /// 存在しているすべてのポートを更新する
        /// </summary>
        public virtual void InitMenuAllPorts()
        {
            var domainWithPropery = string.Empty;

            try
            {
                foreach (var propertyName in this.PropertyNames)
                {
                    // Unlike InitMenu, no port is passed here; the initializer group is asked for
                    // all ports at once.
                    var stateInfos = this.Initializers.InitCurrentValueAllPorts(propertyName);
                    domainWithPropery = $"{this.ProductID},{propertyName}";
                    this.Dispatcher.Dispatch(domainWithPropery, stateInfos);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }
    }
}
