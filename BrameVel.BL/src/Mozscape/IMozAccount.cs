/*
 * The limits of a Moz account kind: how many URLs one batch request may carry and how long to wait
 * between two batches.
 */
namespace BrameVel.BL.Mozscape
{
    public interface IMozAccount
    {
        /// <summary>
        /// Interval between batch requests, in milliseconds.
        /// </summary>
        int BatchRequestIntervalMillSecs { get; }

        /// <summary>
        /// Maximum number of requests in a batch.
        /// </summary>
        int BatchRequestsLimit { get; }
    }
}
