/*
 * Resets the Current values of a pattern-control JSON object in place and returns the same object.
 * Most settings get their Default copied into Current. Param collections are passed to
 * DynamicHelper.ForEach with one of three lambdas. Memo, Data and ReplyCheck get fixed values
 * instead of their defaults.
 */
using AngleSharp.Common;
using AlvaRix.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace AlvaRix.Domain
{
    internal partial class IDKJSONInitPatternControlCommand
    {
        private static object InitCurrentValueAllPort(string url, dynamic json)
        {
            Action<dynamic> SetCurrentToDefault = param =>
            {
                param.Current = param.Default;
            };

            // Memo is cleared to an empty string rather than taken from a Default.
            json.Memo.Param.Current = "";
            json.Port.Param.Current = json.Port.Param.Default;
            json.Delay.Param.Current = json.Delay.Param.Default;
            DynamicHelper.ForEach(json.RS232CLAN.Param, SetCurrentToDefault);
            json.InputMode.Param.Current = json.InputMode.Param.Default;
            json.Data.Length.Param.Current = json.Data.Length.Param.Default;
            // Thirty copies of "20" are joined with no separator, giving a 60-character string.
            json.Data.Param.Current = string.Join("", Enumerable.Repeat("20", 30));
            DynamicHelper.ForEach(json.PjLinkCommand.Param, SetCurrentToDefault);
            DynamicHelper.ForEach(json.ReplyDisplay.Mode.Param, SetCurrentToDefault);
            json.ReplyDisplay.Delimiter.Param.Current = json.ReplyDisplay.Delimiter.Param.Default;
            json.ReplyDisplay.DelimiterData.Param.Current = json.ReplyDisplay.DelimiterData.Param.Default;
            // ReplyCheck always becomes a new array of 32 zeros, whatever its previous length.
            json.ReplyDisplay.ReplyCheck.Param.Current = new JArray(Enumerable.Repeat(0, 32).ToList());
            DynamicHelper.ForEach(json.TimeOut.Param, SetCurrentToDefault);
            DynamicHelper.ForEach(json.Retry.Param, SetCurrentToDefault);
            DynamicHelper.ForEach(json.Interval.Param, SetCurrentToDefault);
            DynamicHelper.ForEach(json.RetryOver.Param, SetCurrentToDefault);

            Action<dynamic> FillCurrentWithDefault = param =>
            {
                // Keeps the existing array length but replaces every element, so Current must
                // already be an array: four elements with Default 1 give [1,1,1,1].
                param.Current = new JArray(Enumerable.Repeat(param.Default, param.Current.Count));
            };

            Action<dynamic> FillCurrentWithThree = param =>
            {
                // Same length-preserving fill, but with the literal 3 instead of Default.
                param.Current = new JArray(Enumerable.Repeat(3, param.Current.Count));
            };

            DynamicHelper.ForEach(json.ContactClosure.ContactClosureChammel.Param, FillCurrentWithThree);
            DynamicHelper.ForEach(json.ContactClosure.ContactClosurePulse.Param, FillCurrentWithDefault);
            DynamicHelper.ForEach(json.ContactClosure.ContactClosureTime.Param, FillCurrentWithDefault);
            DynamicHelper.ForEach(json.CECControl.Param, SetCurrentToDefault);
            DynamicHelper.ForEach(json.CECError.Param, SetCurrentToDefault);

            // The returned value is the mutated input, not a copy.
            return json;
        }
    }
}
