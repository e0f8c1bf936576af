namespace BrameVel.BL.Mozscape
{
    /// <summary>
    /// Holds a Moz API credentials and its account type.
    /// </summary>
    public class MozCredentialsHolder
    {
        /// <summary>
        /// Creates a new instance of <see cref="MozCredentialsHolder"/> class.
        /// </summary>
        public MozCredentialsHolder()
        {
            // Starts with empty credentials so Credentials is never null after construction.
            this.Credentials = new MozCredentials();
        }

        /// <summary>
        /// Gets or sets the current credentials.
        /// </summary>
        public MozCredentials Credentials { get; set; }

        /// <summary>
        /// Gets or sets the account type of current <see cref="MozCredentials"/> .
        /// </summary>
        public MozCredentialsValidationResult ValidationResult { get; set; }
    }
}
