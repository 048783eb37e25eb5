/*
 * Exposes the last ID used in a list of entities.
 */
namespace AlvaRix.Domain
{
    public interface IEntityList
    {
        int LastID { get; }
    }
}
