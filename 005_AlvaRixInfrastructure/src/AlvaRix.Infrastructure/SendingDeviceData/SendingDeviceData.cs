/*
 * Holds one payload to send: the property name it is posted under and its data text, both fixed at
 * construction.
 */
namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// 送信するデータ
    /// </summary>
    public class SendingDeviceData
    {
        /// <summary>
        /// 送信するプロパティ名
        /// </summary>
        public string PropertyName { get; private set; }
        /// <summary>
        /// 送信するJSON文字列
        /// </summary>
        public string DataString { get; private set; }

        /// <summary>
        /// Both values are stored as given, with no null or format check.
        /// </summary>
        public SendingDeviceData(string propertyName,string dataString)
        {
            PropertyName = propertyName;
            DataString = dataString;
        }
    }
}
