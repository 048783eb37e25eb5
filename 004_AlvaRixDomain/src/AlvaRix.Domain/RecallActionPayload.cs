/*
 * Carries what a recall action needs: the device's current settings, the saved memory unit, the
 * property names, the slot number and a caller tag. After construction, only DeviceSettings can be
 * replaced.
 */
namespace AlvaRix.Domain
{
	public class RecallActionPayload
	{
		#region プロパティ
		public BRIVIRIO.Product.ProductModelUnit DeviceSettings { get; set; }
		public BRIVIRIO.Product.ProductModelUnit Memory { get; private set; }
		public string[] PropertyNames { get; private set; }
		public int Number { get; private set; }
		public object Tag { get; private set; }
		#endregion

		#region コンストラクタ
		public RecallActionPayload(BRIVIRIO.Product.ProductModelUnit deviceSettings,
			BRIVIRIO.Product.ProductModelUnit memory,
			string[] propertyNames, int number,
			object tag)
		{
			DeviceSettings = deviceSettings;
			Memory = memory;
			PropertyNames = propertyNames;
			Number = number;
			Tag = tag;
		}
		#endregion
	}
}
