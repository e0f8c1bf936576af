namespace BrameVel.BL.Mozscape
{
    /// <summary>
    /// Represents a Free-user account.
    /// </summary>
    public class MozFreeAccount : IMozAccount
    {
        /// <summary>
        /// Interval between batch requests, in milliseconds.
        /// </summary>
        private const int batchRequestIntervalMillSecs = 10000;

        /// <summary>
        /// Maximum number of requests in a batch.
        /// </summary>
        private const int batchRequestsLimit = 10;

        /// <summary>
        /// Interval between batch requests, in milliseconds.
        /// </summary>
        public virtual int BatchRequestIntervalMillSecs
        {
            // Free accounts wait ten seconds between batches.
            get { return batchRequestIntervalMillSecs; }
        }

        /// <summary>
        /// Maximum number of request in a batch.
        /// </summary>
        public virtual int BatchRequestsLimit
        {
            // Free accounts send at most ten URLs per batch.
            get { return batchRequestsLimit; }
        }
    }
}
