/*
 * Wraps a list of DeviceMemoryGroupDto so that it can be enumerated, as DeviceMemoryInitializer
 * does, without exposing the list itself.
 */
using System.Collections;

namespace AlvaRix.Domain
{
	public class DeviceMemoryGroupDtoGroup : IEnumerable<DeviceMemoryGroupDto>
	{
		#region プロパティ
		/// <summary>
		/// Deviceの機能が登録情報を持つための情報。
		/// </summary>
		private List<DeviceMemoryGroupDto> Group { get; set; }
		#endregion

		#region コンストラクタ
		/// <summary>
		/// The list is kept by reference, so changes made to it later show up in enumeration.
		/// </summary>
		public DeviceMemoryGroupDtoGroup(List<DeviceMemoryGroupDto> group)
		{
			Group = group;
		}
		#endregion

		#region インスタンスメソッド
		public IEnumerator<DeviceMemoryGroupDto> GetEnumerator()
		{
			return ((IEnumerable<DeviceMemoryGroupDto>)Group).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable)Group).GetEnumerator();
		}
		#endregion
	}
}
