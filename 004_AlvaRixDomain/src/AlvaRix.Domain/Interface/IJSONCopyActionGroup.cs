/*
 * A keyed creator of a property copy action group.
 */
namespace AlvaRix.Domain
{
    public interface IJSONCopyActionGroup
    {
        string Key { get; }
        BRIVIRIOPropertyCopyActionGroup Create();
    }
}
