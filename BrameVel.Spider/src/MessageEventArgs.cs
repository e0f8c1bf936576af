using System;

namespace BrameVel.Spider
{
    /// <summary>
    /// Event data for a text message raised by the crawler, carrying the text and how severe it is.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public string Message { get; private set; }

        public MessageAlertLevel AlertLevel { get; private set; }

        public enum MessageAlertLevel
        {
            Normal,
            Information,
            Warning,
            Error,
            /// <summary>
            /// An error that ends the crawl.
            /// </summary>
            FatalError,
            Info = Information
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="alertLevel">The alert level.</param>
        public MessageEventArgs(string message, MessageAlertLevel alertLevel)
        {
            // Both values are set only here; the private setters keep the event data fixed once
            // raised.
            Message = message;
            AlertLevel = alertLevel;
        }
    }
}
