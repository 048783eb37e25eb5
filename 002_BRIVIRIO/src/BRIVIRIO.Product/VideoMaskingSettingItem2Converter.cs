/*
 * Converts an old-format setting item whose value is a single integer into a settings-store node
 * for the video masking setting. Convert stores the parsed InitialValue as a boxed int together
 * with a Range validator from MakePredicicate. CreateSettingItemInfo reports the raw Class,
 * InitialValue and Count strings with no item list.
 */
using System;
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// ビデオ映像クリアー設定用のコンバータクラスです。
    /// </summary>
    class VideoMaskingSettingItem2Converter : ISettingItem2Converter
    {
        /// <summary>
        /// コンバータを特定するキー情報を取得します。
        /// </summary>
        public string Key => "VideoMasking";

        /// <summary>
        /// ノードを変換します。
        /// </summary>
        /// <param name="number">設定項目番号</param>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <param name="specific">プロダクト固有の設定情報</param>
        /// <returns>ストアに与える情報</returns>
        public StoreNode Convert(int number, XElement settingItem1Element,ProductModelSpecific specific = null)
        {
            // InitialValue must be one integer; any other text throws FormatException.
            var initialValue = int.Parse(settingItem1Element.Element("InitialValue").Value);
            var predicate = MakePredicicate(settingItem1Element);
            // The boxed int fills both value slots of the node keyed by item number.
            return new StoreNode(number.ToString(), initialValue, predicate, initialValue, null);
        }

        /// <summary>
        /// 設定項目情報を作成します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns>設定項目情報</returns>
        public SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element)
        {
            // Type.GetType yields null instead of throwing for an unresolvable Class name.
            var type = Type.GetType(settingItem1Element.Element("Class").Value);
            var defaultValue = settingItem1Element.Element("InitialValue").Value;
            var count = settingItem1Element.Element("Count").Value;
            var predicate = MakePredicicate(settingItem1Element);
            return new SettingItemInfo(type, defaultValue, count, null, predicate);
        }

        /// <summary>
        /// ビデオ映像クリアー設定情報の設定値判定処理を作成します。
        /// </summary>
        /// <param name="settingItem1Element">設定項目(旧)を構成するXElement</param>
        /// <returns>ビデオ映像クリアー設定の設定値判定処理</returns>
        private static Predicate<object> MakePredicicate(XElement settingItem1Element)
        {
            Predicate<object> result = null;
            var validate = settingItem1Element.Element("Validate").Value;
            switch (validate)
            {
                // Only the exact text "Range" builds a validator; otherwise the result stays null.
                case "Range":
                    var range = settingItem1Element.Element("Range");
                    // Maxmum and Minimum are read once here and captured by the lambda, so later
                    // edits to the element do not affect validation.
                    var max = int.Parse(range.Element("Maxmum").Value);
                    var min = int.Parse(range.Element("Minimum").Value);
                    result = (s) =>
                    {
                        if (s is int value)
                        {
                            // The check is inclusive: Minimum 0 and Maxmum 1 accept 0 and 1 and
                            // reject 2.
                            if (max < value || value < min) return false;
                        }
                        else
                        {
                            // Non-int values, including null, fail.
                            return false;
                        }
                        return true;
                    };
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
