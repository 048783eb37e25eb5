/*
 * A keyed creator; ResponseTemporaryActionGroupFactory picks implementations by Key.
 */
namespace AlvaRix.Domain
{
    public interface IResponseTemporaryActionGroup
    {
        string Key { get; }
        ResponseTemporaryActionGroup Create();
    }
}
