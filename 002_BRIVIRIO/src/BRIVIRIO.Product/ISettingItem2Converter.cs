/*
 * Contract for turning a settings XML element into a StoreNode or SettingItemInfo, keyed by Key.
 */
using System.Xml.Linq;

namespace BRIVIRIO.Product
{
	internal interface ISettingItem2Converter
	{
		string Key { get; }
		StoreNode Convert(int number, XElement settingItem1Element, ProductModelSpecific specific = null);
		SettingItemInfo CreateSettingItemInfo(XElement settingItem1Element);
	}
}
