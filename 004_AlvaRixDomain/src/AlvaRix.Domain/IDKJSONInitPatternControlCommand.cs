using System;

namespace AlvaRix.Domain;

internal partial class IDKJSONInitPatternControlCommand
{
    public static IDKJSONInitPattern Create()
    {
        Func<string, int, object, object?> fcue = InitCurrentValue;

        Func<string, object, object?> fcra = InitCurrentValueAllPort;

        return new IDKJSONInitPattern(fcue, fcra);
    }
}
