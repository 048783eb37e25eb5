/*
 * Lets an object take a new name.
 */
namespace AlvaRix.Domain
{
    public interface IUpdateName
    {
        void UpdateName(string name);
    }
}
