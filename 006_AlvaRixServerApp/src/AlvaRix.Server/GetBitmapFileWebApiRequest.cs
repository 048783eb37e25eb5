/*
 * Finds the device by id in the repository, reads a bitmap index from the URL and returns the text
 * of that entry in the device's sending-bitmap group.
 */
using AlvaRix.Domain;

namespace AlvaRix.Server
{
    /// <summary>
    /// GetValue URL「network/user_preset_memory/bmp/output/1/operation_0」
    /// 自社IDKの仕様として、「network/user_preset_memory/bmp/output/0/image.bmp/0」、「network/user_preset_memory/bmp/output/0/image.bmp/』 
    /// なども同等に「network/user_preset_memory/bmp/output/0.bmp」と解釈される。
    /// 本アプリではbmp以降をパラメータとして解釈せず実装している。
    /// </summary> 
    public class GetBitmapFileWebApiRequest
    {
        ISolutionDevicesSettingsRepository Repository { get; set; }

        public GetBitmapFileWebApiRequest(ISolutionDevicesSettingsRepository repository)
        {
            Repository = repository;

        }

        public string Result(string url, string id)
        {
            var sendingBitmapBodyGroup = Repository.GetSolutionDevicesSettings().Devices.Search(id).SendingBitmapBodyGroup;

            // Strips "/converted" and ".bmp/" and parses the rest, so "2.bmp/" and "2/converted"
            // both give index 2. Any other text left over makes int.Parse throw a FormatException.
            var number = int.Parse(url.ToString().Replace("/converted", "").Replace(".bmp/", ""));
            return sendingBitmapBodyGroup[number].Text();
        }
    }
}
