/*
 * Returns IDKJSONConvertPatternItemMenu.Create's convert pattern unchanged, adding nothing.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONConvertPatternInputMode
    {
        public static IDKJSONConvertPattern Create()
        {
            return IDKJSONConvertPatternItemMenu.Create();
        }
    }
}
