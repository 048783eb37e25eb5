/*
 * Makes the next id as LastID plus one, padded with zeros to TotalWidth, so a LastID of 41 gives
 * "0042".
 */
namespace AlvaRix.Domain
{
	public class EntityID : IEntityID
	{
		public int TotalWidth { get; private set; } = 4;
		public EntityID(int totalWidth = 4)
		{
			TotalWidth = totalWidth;
		}
		public string NewID(IEntityList entityList)
		{
			return (entityList.LastID + 1).ToString().PadLeft(TotalWidth, '0');
		}
	}
}
