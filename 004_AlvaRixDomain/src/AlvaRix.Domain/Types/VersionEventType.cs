/*
 * The kinds of version event; Replace is the only one.
 */
namespace AlvaRix.Domain
{
    public enum VersionEventType
    {
        Replace
    }
}
