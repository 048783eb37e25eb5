/*
 * Builds an IDKJSONInitPattern from two delegates bound to this class's static InitCurrentValue
 * and InitCurrentValueAllPort methods.
 */
using System;

namespace AlvaRix.Domain;

internal partial class IDKJSONInitPatternControlCommand
{
    public static IDKJSONInitPattern Create()
    {
        Func<string, int, object, object?> initCurrentValueMethod = InitCurrentValue;

        Func<string, object, object?> initCurrentValueAllPortsMethod = InitCurrentValueAllPort;

        // The three-argument delegate goes first and the two-argument one second.
        return new IDKJSONInitPattern(initCurrentValueMethod, initCurrentValueAllPortsMethod);
    }
}
