/*
 * Flattens dynamic JSON settings for delays and contact closures into two parallel string arrays,
 * one of IDs and one of values, and wraps them in an edit-register request. Each ID at an index
 * pairs with the value at the same index, so both lists must be appended in the same order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using AngleSharp.Io;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO.Compression;
using System.Net.Security;

namespace AlvaRix.Domain
{
    partial class IDKJSONConvertPatternControlCommand3
    {
        private static BRIVIRIOPropertyAPIData GetContactClosureAPIData(dynamic jsonData, string memoID, string memoCurrentValue, string portID, string portCurrentValue)
        {
            string memoValue = jsonData.Delay.Param.Current;
            string memoType = jsonData.Delay.Data[0].id;
            int cnt = jsonData.ContactClosure.ContactClosurePort.Data.Count;
            List<string> ccContents = new List<string>();
            List<string> ccContentValues = new List<string>();
            List<string> memodata;

            // Each port adds its own ID paired with its index as text, then three ID/value pairs
            // for each channel. For example, 2 ports with 3 channels each add 2 × (1 + 3 × 3) = 20
            // entries.
            for (int l = 0; l <= cnt - 1; l++)
            {
                ccContents.Add(jsonData.ContactClosure.ContactClosurePort.Data[l].id.ToString());
                ccContentValues.Add(l.ToString());

                // The channel count for every port is read from the first port's Param entry.
                int port = jsonData.ContactClosure.ContactClosureChammel.Param[0].Current.Count;

                for (int k = 0; k <= port - 1; k++)
                {
                    string chamelValue = jsonData.ContactClosure.ContactClosureChammel.Param[l].Current[k];
                    string posstionValue = jsonData.ContactClosure.ContactClosurePulse.Param[l].Current[k];
                    string delayValue = jsonData.ContactClosure.ContactClosureTime.Param[l].Current[k];

                    // Channel and pulse values are parsed as indexes into their Data lists. The
                    // selected ID is joined with the channel index, so ID "A" at k = 2 becomes
                    // "A_2".
                    string chamelValueID = string.Join("_", jsonData.ContactClosure.ContactClosureChammel.Data[int.Parse(chamelValue)].id, k.ToString());
                    string posstionValueID = string.Join("_", jsonData.ContactClosure.ContactClosurePulse.Data[int.Parse(posstionValue)].id, k.ToString());
                    // The time ID comes straight from Data.id, with no index lookup.
                    string delayValueID = string.Join("_", jsonData.ContactClosure.ContactClosureTime.Data.id, k.ToString());

                    ccContents.Add(chamelValueID);
                    ccContents.Add(posstionValueID);
                    ccContents.Add(delayValueID);

                    ccContentValues.Add(chamelValue);
                    ccContentValues.Add(posstionValue);
                    ccContentValues.Add(delayValue);
                }

            }

            List<string> memoContent = new List<string>();
            memodata = new List<string>();

            memoContent.Add(memoID);
            memoContent.Add(portID);
            memoContent.Add(memoType);

            memoContent.AddRange(ccContents);
            // The save-button ID pairs with the final value "1" added below.
            memoContent.Add("COMMAND_BUTTON_SAVE");

            memodata.Add(memoCurrentValue);
            memodata.Add(portCurrentValue);
            memodata.Add(memoValue);
            memodata.AddRange(ccContentValues);

            memodata.Add("1");

            // The false flag and the command name are passed through unchanged.
            return new BRIVIRIOPropertyAPIData(memoContent.ToArray(), memodata.ToArray(), "COMMAND_REGISTER_EDIT", false);
        }
    }
}
