/*
 * The three kinds of option connector: input, output and audio.
 */
namespace AlvaRix.Domain
{
    public enum OptionConnectorType
    {
        In,
        Out,
        Audio
    }
}
