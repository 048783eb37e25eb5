/*
 * Creates a link pattern that stores the base memo's Current value in one target link-setting
 * entry.
 */
namespace AlvaRix.Domain
{
    internal class IDKJSONLinkPatternControlCommandToCommandLink
    {
        public static IDKJSONLinkPattern Create(int commandNumber)
        {

            return new IDKJSONLinkPattern((port,baseJson, targetJson) => {
                // commandNumber must be a valid index into Data.
                targetJson.LinkSetting.Data[commandNumber].memo = baseJson.Memo.Param.Current;
                return targetJson;
            });
        }   
    }
}
