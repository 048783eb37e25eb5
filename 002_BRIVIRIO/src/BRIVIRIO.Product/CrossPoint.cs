/*
 * Represents one routing of an input channel to an output channel, fixed at construction.
 */
namespace BRIVIRIO.Product
{
    /// <summary>
    /// クロスポイント設定
    /// </summary>
    public class CrossPoint
    {
        public int OutputChannel { get; private set; }

        public int InputChannel { get; private set; }

        public CrossPoint(int outputChannel, int inputChannel)
        {
            OutputChannel = outputChannel;
            InputChannel = inputChannel;
        }

        public static CrossPoint GetDefaultValue(int outputChannel)
        {
            // The default routes input 0 to the given output.
            return new CrossPoint(outputChannel, 0);
        }

        /// <summary>
        /// Checks only the runtime type, so null gives false and channel values are not
        /// range-checked.
        /// </summary>
        public static bool IsValidValue(object value)
        {
            if (value is CrossPoint)
            {
                return true;
            }
            return false;
        }
    }
}
