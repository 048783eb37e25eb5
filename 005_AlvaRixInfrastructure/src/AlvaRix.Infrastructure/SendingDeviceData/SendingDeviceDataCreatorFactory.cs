/*
 * Builds one data creator for each property of a product model unit and groups them. The group's
 * Create then runs every creator against a model and joins their payloads into one array, in
 * creator order.
 */
using BRIVIRIO.Product;
using BRIVIRIO.Product.Interface;
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    public class SendingDeviceDataCreatorFactory
    {
        /// <summary>
        /// 機器モデルから送信用クリエイタを作る
        /// </summary>
        /// <param name="productModelUnit"></param>
        /// <returns></returns>
        public SendingDeviceDataCreatorGroup Create(ProductModelUnit productModelUnit)
        {
            SendingDeviceDataCreatorGroup sendingDeviceDataCreatorGroup = new SendingDeviceDataCreatorGroup();
            var sendingDeviceDataCreators = new List<SendingDeviceDataCreator>();

            foreach (var property in productModelUnit.Properties)
            {
                // The converter is built from the property's own API path definition, so each
                // creator covers exactly one property and its port numbers.
                var converter = new IDKJSONConverter(property.APIPathDefine(), property);
                sendingDeviceDataCreators.Add(new SendingDeviceDataCreator(productModelUnit.ProductID, converter, property.PortNoArray));
            }
            sendingDeviceDataCreatorGroup.SendingDeviceDataCreators = sendingDeviceDataCreators.ToArray();
            return sendingDeviceDataCreatorGroup;
        }
    }

    /// <summary>
    /// jsonに送る用のデータ生成クラスの集まり
    /// </summary>
    public class SendingDeviceDataCreatorGroup
    {
        /// <summary>
        /// Must be set before Create is called, because Create iterates it directly.
        /// </summary>
        public SendingDeviceDataCreator[] SendingDeviceDataCreators { get; set; }

        /// <summary>
        /// The creators keep the converters made from the unit given to the factory, while the
        /// values are read from the unit passed here. Callers such as the memory writers pass the
        /// same model to both.
        /// </summary>
        public SendingDeviceData[] Create(ProductModelUnit productModelUnit)
        {
            var list = new List<SendingDeviceData>();

            foreach(var SendingDeviceDataCreator in SendingDeviceDataCreators)
            {
                list.AddRange(SendingDeviceDataCreator.Create(productModelUnit));
            }

            return list.ToArray();
        }
    }
}
