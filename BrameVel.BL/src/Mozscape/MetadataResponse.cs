namespace BrameVel.BL.Mozscape
{
    using System;
    using System.Linq;

    /// <summary>
    /// Represents the response to sent, attained, and convert the API data to a class.
    /// </summary>
    public class MetadataResponse
    {
        /// <summary>
        /// Gets the last update of the metadata request.
        /// Null if not invoked for GetLastUpdate().
        /// </summary>
        public DateTime? LastUpdate { get; private set; }

        /// <summary>
        /// Gets the next update of the metadata request.
        /// Null if not invoked for GetNextUpdate().
        /// </summary>
        public DateTime? NextUpdate { get; private set; }

        /// <summary>
        /// Gets the called metadata call.
        /// </summary>
        public MetadataCall MetadataCall { get; private set; }

        /// <summary>
        /// Initialize values of variables.
        /// </summary>
        /// <param name="metadataCall">Set metadata call.</param>
        public void Init(MetadataCall metadataCall)
        {
            // Clearing both dates keeps a reused response from reporting a stale value from an
            // earlier call.
            this.LastUpdate = null;
            this.NextUpdate = null;
            this.MetadataCall = metadataCall;
        }

        /// <summary>
        /// Get the timespan from seconds, calculate last or next update time.
        /// </summary>
        /// <param name="result">Number of seconds.</param>
        public void FromJson(string result)
        {
            long seconds = 0;
            // The body must be a bare integer count of seconds; anything else, including JSON
            // text, throws ArgumentException.
            if (!long.TryParse(result, out seconds))
            {
                throw new ArgumentException();
            }

            // Seconds are counted from Epoch, e.g. 86400 gives 2 January 1970.
            var timespan = new TimeSpan(seconds * TimeSpan.TicksPerSecond);
            switch (this.MetadataCall)
            {
                // Every call other than next_update fills LastUpdate.
                case MetadataCall.next_update:
                    this.NextUpdate = MozAuthenticator.Epoch + timespan;
                    break;
                default:
                    this.LastUpdate = MozAuthenticator.Epoch + timespan;
                    break;
            }
        }
    }
}
