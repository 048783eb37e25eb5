/*
 * Returns IDKJSONInitPatternSize's init pattern for initValue, which defaults to 0.
 */
namespace AlvaRix.Domain
{
    class IDKJSONInitPatternValue
    {
        public static IDKJSONInitPattern Create(int initValue = 0)
        {
            return IDKJSONInitPatternSize.Create(initValue);
        }
    }
}
