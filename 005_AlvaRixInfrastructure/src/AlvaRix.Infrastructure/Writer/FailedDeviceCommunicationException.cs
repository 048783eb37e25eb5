/*
 * Exception type for a failed exchange with the target device.
 */
namespace AlvaRix.Infrastructure
{
    /// <summary>
    /// ターゲットデバイスとの通信に失敗した場合の例外
    /// </summary>
    public class FailedDeviceCommunicationException : Exception
    {
        public FailedDeviceCommunicationException() : base()
        {
        }
    }
}
