/*
 * Holds one CEC control target: an output number, a command value and a channel type. The channel
 * type is derived from the output number through CECChannelTypeHelper when the object is built.
 */
using System;

namespace BRIVIRIO.Product
{
    /// <summary>
    /// 外部制御コマンドのCEC制御機器情報
    /// </summary>
    public class CECOutput : ICloneable
    {
        public int Output { get; private set; }

        /// <summary>
        /// Set only in the constructor, so it always matches what the helper returned for Output.
        /// </summary>
        public CECChannelType ChannelType { get; private set; }

        public int ControlCommand { get; set; }



        public CECOutput(int output, int controlCommand)
        {
            Output = output;
            ControlCommand = controlCommand;
            ChannelType = CECChannelTypeHelper.GetChannelType(output);
        }

        public object Clone()
        {
            // Builds the copy through the constructor, so the channel type is recomputed rather
            // than copied.
            return new CECOutput(Output, ControlCommand);
        }
    }
}
