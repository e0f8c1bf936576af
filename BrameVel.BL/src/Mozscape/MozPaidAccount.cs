namespace BrameVel.BL.Mozscape
{
    /// <summary>
    /// Represents a Paid-user account.
    /// </summary>
    public class MozPaidAccount : IMozAccount
    {
        /// <summary>
        /// Interval between batch requests, in milliseconds.
        /// </summary>
        private const int batchRequestIntervalMillSecs = 5;

        /// <summary>
        /// Maximum number of requests in a batch.
        /// </summary>
        private const int batchRequestsLimit = 50;

        /// <summary>
        /// Interval between batch requests, in milliseconds.
        /// </summary>
        public virtual int BatchRequestIntervalMillSecs
        {
            // Paid accounts wait only 5 milliseconds between batches.
            get { return batchRequestIntervalMillSecs; }
        }

        /// <summary>
        /// Maximum number of request in a batch.
        /// </summary>
        public virtual int BatchRequestsLimit
        {
            // Paid accounts send up to fifty URLs per batch.
            get { return batchRequestsLimit; }
        }
    }
}
