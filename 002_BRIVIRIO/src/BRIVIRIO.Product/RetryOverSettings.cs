namespace BRIVIRIO.Product
{
    /// <summary>
    /// Holds timeout, retry count, retry interval and retry-over process, fixed at construction.
    /// </summary>
    public class RetryOverSettings
    {
        public RetryOverProcess Retryover { get; private set; }

        public int Timeout { get; private set; }

        public int RetryCount { get; private set; }

        public int Interval { get; private set; }

        public RetryOverSettings(int timeout, int retry, int interval, RetryOverProcess retryover)
        {
            Retryover = retryover;
            Timeout = timeout;
            RetryCount = retry;
            Interval = interval;
        }

        public static RetryOverSettings Default
        {
            get
            {
                // The default is all zeros with Stop.
                return new RetryOverSettings(0, 0, 0, RetryOverProcess.Stop);
            }
        }

        public RetryOverSettings Clone()
        {
            // Arguments follow the constructor's order (timeout, retry, interval, process), not
            // the order in which the properties are declared.
            return new RetryOverSettings(Timeout, RetryCount, Interval, Retryover);
        }
    }
}
