/*
 * Builds a link pattern whose delegate copies each current port name from the base JSON onto the
 * matching target pattern entry, then returns the modified target.
 */
using System.Dynamic;
using AlvaRix.Domain;

namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternStorePinPPatternToPinPPatternSelect
    {
        public static IDKJSONLinkPattern Create()
        {
            return new IDKJSONLinkPattern((int port, dynamic baseJson, dynamic targetJson) =>
            {
                int count = targetJson.Pattern.Data.Count;
                for (int i = 0; i < count; i++)
                {
                    dynamic set = targetJson.Pattern.Data[i];
                    // Entries pair by index, so entry 0 takes Name[0].Current; base Name needs at
                    // least as many items as target Data.
                    set.name = baseJson.PinPPort.Name[i].Current;
                }
                return targetJson;
            });
        }
    }
}
