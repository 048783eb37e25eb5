/*
 * Turns the property values held in a product model unit into the payloads to post, with one
 * creator per API path. Create looks up the raw value under a key joined from the product ID and
 * the converter's URL. It then lets the converter pick out the entries for the configured ports,
 * and pairs each entry's text with a property name that is normally that same URL.
 */
using BRIVIRIO.Product;
using AlvaRix.Domain;

namespace AlvaRix.Infrastructure
{
    public class SendingDeviceDataCreator
    {
        private string ProductID { get; set; }
        private IDKJSONConverter IDKJSONConverter { get; set; }
        private string[] Ports { get; set; }

        /// <summary>
        /// The URL is never stored here; GetURL and GetAPIDataPath always read it from the
        /// converter.
        /// </summary>
        public SendingDeviceDataCreator(string productID, IDKJSONConverter iDKJSONConverter, string[] ports) {
            ProductID = productID;
            IDKJSONConverter = iDKJSONConverter;
            Ports = ports;
        }

        /// <summary>
        /// 送信するデータを生成する
        /// </summary>
        /// <param name="productModelUnit"></param>
        /// <returns></returns>
        public SendingDeviceData[] Create(ProductModelUnit productModelUnit)
        {
            var APIDataPath = GetAPIDataPath();
            // The value is dynamic because its type is whatever the model stores under the joined
            // key, and it is passed on unchanged to the converter.
            dynamic brivirioPropertyAPIData = productModelUnit.GetValue(APIDataPath);

            //JSONのデータのみを取り出す。
            BRIVIRIOPropertyAPIData[] brivirioProperteis = IDKJSONConverter.JSONToCurrentValue(Ports, brivirioPropertyAPIData);
            // The URL is read once and shared by every entry, so all entries of one creator start
            // from the same property name before any remapping.
            var Url = GetURL();

            //送信用データを生成する
            SendingDeviceData[] sendingDeviceDataGroup
                = brivirioProperteis
                    .Select(s => new SendingDeviceData(IfNeedConvertPropertyName(Url, s), s.ToString()))
                    .ToArray();

            return sendingDeviceDataGroup;
        }

        /// <summary>
        /// Returns the name an entry is posted under. The systemsettings and autoswitching
        /// switching_mode paths are returned unchanged whatever the command. On any other URL, an
        /// entry whose first Command_id is SWITCHING_MODE_VIDEO or SWITCHING_MODE_AUDIO is moved to
        /// the crosspoint switching_mode path. Command_id needs at least one element on that
        /// branch, because First throws on an empty sequence.
        /// </summary>
        private string IfNeedConvertPropertyName(string url, BRIVIRIOPropertyAPIData briviRioProperties)
        {
            /*
             * URI:property/systemsettings/switching_mode.jsonパターン1、クロスポイント
             * command_id : SWITCHING_MODE_AUDIO/ SWITCHING_MODE_VIDEO
             */

            /*
             * URI:property/systemsettings/switching_mode.jsonパターン2、オーディオワンの入力手動
             * command_id : SWITCHING_TYPE
             */
            if (url == "property/systemsettings/switching_mode.json") 
            {
                return url;
            }
            
            /*
             * URI:property/autoswitching/switching_mode.jsonパターン3、オーディオワンの入力自動
             * command_id : SWITCHING_MODE
             */
            if (url == "property/autoswitching/switching_mode.json")
            {
                //なにもする必要ない
                return url;
            }

            var newUrl = string.Empty;

            if (briviRioProperties.Command_id.First() == "SWITCHING_MODE_VIDEO" || briviRioProperties.Command_id.First() == "SWITCHING_MODE_AUDIO")
            {
                newUrl = "property/crosspoint/switching_mode.json";
            }
            else
            {
                newUrl = url;
            }
            return newUrl;
        }

        /// <summary>
        /// 製品IDと送信URLをカンマで連結したデータパスを取得する。
        /// </summary>
        /// <returns></returns>
        public string GetAPIDataPath()
        {
            var Url = GetURL();
            // For example, a product ID of P and a URL of u.json give the key P,u.json.
            return string.Join(",", ProductID, Url);
        }

        public string GetURL()
        {
            return IDKJSONConverter.URL;
        }
    }
}
