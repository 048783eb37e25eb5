/*
 * Maps an output number to a CEC transmit channel type. The public method hands off to a private
 * variant, which returns HDMI whatever the output number, so HDBaseT is never produced by this
 * helper.
 */
namespace BRIVIRIO.Product
{
    public static class CECChannelTypeHelper
    {
        /// <summary>
        /// 出力系統番号からCEC送信系統種別を取得
        /// </summary>
        /// <param name="output">出力系統番号[n]</param>
        /// <returns>CEC送信系統種別</returns>
        public static CECChannelType GetChannelType(int output)
        {
            // The output number is passed on, but the result does not depend on it.
            return GetChannelTypeinMSD62Series(output);
        }

        /// <summary>
        /// 出力系統番号からCEC送信系統種別を取得（MSD62S用）
        /// </summary>
        /// <param name="output">出力系統番号[n]</param>
        /// <returns>CEC送信系統種別</returns>
        private static CECChannelType GetChannelTypeinMSD62Series(int output)
        {
            return CECChannelType.HDMI;
        }
    }
}
