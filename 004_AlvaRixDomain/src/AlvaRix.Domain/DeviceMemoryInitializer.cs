/*
 * Builds one DeviceMemoryGroup for each DTO in the given group, using the DTO's type, count,
 * property names and recall action, and passes each group to a registered callback.
 * RegisterInitializeAction must be called before Initialize, because InitAction is unset until
 * then.
 */
using AlvaRix.Utilities;

namespace AlvaRix.Domain
{
	public class DeviceMemoryInitializer
	{
		#region プロパティ
		/// <summary>
		/// DeviceMemoryGroup をメモリへ登録するアクション。
		/// </summary>
		private Action<DeviceMemoryType, DeviceMemoryGroup> InitAction { get; set; }
		/// <summary>
		/// Deviceの登録情報を保持する為の情報。
		/// </summary>
		private DeviceMemoryGroupDtoGroup DeviceMemoryInfomationGroup { get; set; }
		private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }
		#endregion

		#region コンストラクタ
		public DeviceMemoryInitializer(
			IProductModelUnitCreatable productModelUnitCreatable,
			DeviceMemoryGroupDtoGroup deviceMemoryInfomationGroup)
		{
			ProductModelUnitCreatable = productModelUnitCreatable;
			DeviceMemoryInfomationGroup = deviceMemoryInfomationGroup;
		}
		#endregion

		#region インスタンスメソッド
		public void Initialize()
		{
			foreach (var info in DeviceMemoryInfomationGroup)
			{
				var deviceMemory = 
					new DeviceMemoryGroup(
						info.Type, ProductModelUnitCreatable,
						info.Count, info.propertyNames, info.RecallAction);
				// The callback receives the groups in DTO order, so a type that appears in two
				// DTOs reaches it twice.
				InitAction(info.Type, deviceMemory);
			}
		}

		public void RegisterInitializeAction(Action<DeviceMemoryType, DeviceMemoryGroup> initAction)
		{
			InitAction = initAction;
		}
		#endregion
	}
}
