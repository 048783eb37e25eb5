/*
 * Builds a link pattern that copies each Current value from the base JSON's PinPPort.Name entries
 * into the target's matching Param entries.
 */
namespace AlvaRix.Domain
{
	class IDKJSONLinkPatternStorePatternMemoryToRecallPatternMemory
	{
		public static IDKJSONLinkPattern Create()
		{
			var pattern = new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
			{
				// The loop count comes from the target, so the base's Name list needs at least as
				// many entries.
				int count = targetJson.PinPPort.Param.Count;

				for (int i = 0; i < count; i++)
				{
					var dto = targetJson.PinPPort.Param[i];

					dto.Current = baseJson.PinPPort.Name[i].Current;
				}

				return targetJson;
			});

			return pattern;
		}
	}
}
