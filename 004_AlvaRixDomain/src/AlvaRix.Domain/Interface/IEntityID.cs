/*
 * Produces a new ID for an entity from the list it joins.
 */
namespace AlvaRix.Domain
{
    public interface IEntityID
    {
        string NewID(IEntityList entityList);
    }
}
