namespace AlvaRix.Domain
{
	/// <summary>
	/// What a group of device memories of one kind is made from: the properties each memory stores, how many there
	/// are, and what recalling one does.
	/// </summary>
	public class DeviceMemoryGroupDto
	{
		public DeviceMemoryType Type { get; private set; }

		/// <summary>
		/// The array is a reference type and is stored as passed, so later changes made by the
		/// caller to its elements show through this property.
		/// </summary>
		public string[] propertyNames { get; private set; }

		public Action<RecallActionPayload> RecallAction { get; private set; }

		public int Count { get; private set; }

		public DeviceMemoryGroupDto(DeviceMemoryType type, string[] propertyNames, Action<RecallActionPayload> recallAction, int count)
		{
			Type = type;
			this.propertyNames = propertyNames;
			RecallAction = recallAction;
			Count = count;
		}
	}
}
