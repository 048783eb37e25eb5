/*
 * Resets a pattern-control command's dynamic JSON settings in place and returns the same object.
 * Most fields copy Param.Default into Param.Current, directly or through lambdas given to
 * DynamicHelper.ForEach, and a few get fixed fills.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using AlvaRix.Utilities;

namespace AlvaRix.Domain;

internal partial class IDKJSONInitPatternControlCommand
{
    private static dynamic InitCurrentValue(string url, int port, dynamic json)
    {
        // Shared reset step for Param collections; each element passed in must have Default and
        // Current members.
        Action<dynamic> e = (param) => { param.Current = param.Default; };
        json.Memo.Param.Current = "";
        json.Port.Param.Current = json.Port.Param.Default;
        json.Delay.Param.Current = json.Delay.Param.Default;
        DynamicHelper.ForEach(json.RS232CLAN.Param, e);
        json.InputMode.Param.Current = json.InputMode.Param.Default;
        json.Data.Length.Param.Current = json.Data.Length.Param.Default;
        // Thirty copies of "20" joined with no separator give a 60-character string.
        json.Data.Param.Current = string.Join("", Enumerable.Repeat("20", 30));
        DynamicHelper.ForEach(json.PjLinkCommand.Param, e);
        DynamicHelper.ForEach(json.ReplyDisplay.Mode.Param, e);
        json.ReplyDisplay.Delimiter.Param.Current = json.ReplyDisplay.Delimiter.Param.Default;
        json.ReplyDisplay.DelimiterData.Param.Current = json.ReplyDisplay.DelimiterData.Param.Default;
        // Sets the reply check to 32 zeros whatever it held before.
        json.ReplyDisplay.ReplyCheck.Param.Current = Enumerable.Repeat(0, 32).ToArray();
        DynamicHelper.ForEach(json.TimeOut.Param, e);
        DynamicHelper.ForEach(json.Retry.Param, e);
        DynamicHelper.ForEach(json.Interval.Param, e);
        DynamicHelper.ForEach(json.RetryOver.Param, e);
        Action<dynamic> i = (param) =>
        {
            // Keeps the existing array length: a Current of length 4 with Default 1 becomes
            // [1,1,1,1].
            param.Current = Enumerable.Repeat(param.Default, param.Current.Length).ToArray();
        };
        Action<dynamic> s = (param) =>
        {
            // Reads Count rather than Length, so Current here is expected to be a JArray; five
            // entries become five 3s.
            param.Current = new JArray(Enumerable.Repeat(3, param.Current.Count));
        };
        DynamicHelper.ForEach(json.ContactClosure.ContactClosureChammel.Param, s);
        DynamicHelper.ForEach(json.ContactClosure.ContactClosurePulse.Param, i);
        DynamicHelper.ForEach(json.ContactClosure.ContactClosureTime.Param, i);
        DynamicHelper.ForEach(json.CECControl.Param, e);
        DynamicHelper.ForEach(json.CECError.Param, e);
        return json;
    }
}
