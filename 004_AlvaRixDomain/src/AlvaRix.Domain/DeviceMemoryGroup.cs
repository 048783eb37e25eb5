/*
 * A fixed set of DeviceMemory slots for one DeviceMemoryType, numbered from 1 to count. All slots
 * share one factory, one list of property names and one recall action. Save and Recall find a slot
 * by its number and forward the call to it, and they throw KeyNotFoundException when no slot has
 * that number. Enumeration follows slot order.
 */
using System.Collections;

namespace AlvaRix.Domain
{
	/// <summary>
	/// 各Deviceの機能でグループ化する為の基盤
	/// </summary>
	public class DeviceMemoryGroup : IEnumerable<DeviceMemory>
	{
		#region プロパティ
		private IProductModelUnitCreatable ProductModelUnitCreatable { get; set; }
		public List<DeviceMemory> DeviceMemories { get; private set; }
		public DeviceMemoryType Type { get; init; }
		#endregion
		#region コンストラクタ
		public DeviceMemoryGroup(
			DeviceMemoryType type,
			IProductModelUnitCreatable productModelUnitCreatable,
			int count,
			string[] propertyNames,
			Action<RecallActionPayload> recallAction)
		{
			Type = type;
			ProductModelUnitCreatable = productModelUnitCreatable;
			DeviceMemories = new List<DeviceMemory>();
			// Numbering starts at 1, so a count of 3 gives slots 1, 2 and 3, and a count of 0 or
			// less gives an empty group.
			for (int i = 1; i <= count; i++)
			{
				var deviceMemory = new DeviceMemory(
					ProductModelUnitCreatable, i, propertyNames, recallAction);
				DeviceMemories.Add(deviceMemory);
			}
		}
		#endregion

		#region インスタンスメソッド
		/// <summary>
		/// The index is a zero-based list position rather than a slot number, so this[0] is slot
		/// number 1.
		/// </summary>
		public DeviceMemory this[int index] => DeviceMemories[index];

		public void Save(BRIVIRIO.Product.ProductModelUnit productModelUnit,
			int number, string name = "", object tag = null)
		{
			var id = DeviceMemories.Find(s => s.Number == number);
			if (id == null)
			{
				throw new KeyNotFoundException();
			}
			id.Save(productModelUnit, name, tag);
		}

		public void Recall(BRIVIRIO.Product.ProductModelUnit productModelUnit,
			int number, object tag = null)
		{
			var id = DeviceMemories.Find(s => s.Number == number);
			if (id == null)
			{
				throw new KeyNotFoundException();
			}
			id.Recall(productModelUnit, tag);
		}

		public IEnumerator<DeviceMemory> GetEnumerator()
		{
			return ((IEnumerable<DeviceMemory>)DeviceMemories).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable)DeviceMemories).GetEnumerator();
		}
		#endregion
	}
}
