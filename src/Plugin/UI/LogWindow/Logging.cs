using log4net.Core;

namespace Plugin.UI.LogWindow
{
    /// <summary>
    /// Struct innehållande information om en logghändelse.
    /// </summary>
    public struct Logging
    {
        /// <summary>
        /// Logghändelsen.
        /// </summary>
        public LoggingEvent LoggingEvent;

        /// <summary>
        /// Formaterade meddelandet i logghändelsen.
        /// </summary>
        public string LoggingMessage;

        /// <summary>
        /// Creates a new Logging and assigns the specified
        /// value to each of it's members.
        /// </summary>
        public Logging( LoggingEvent loggingEvent, string loggingMessage )
        {
            // The rendered text is kept beside the event, so a later change to the layout does not
            // alter rows already shown.
            this.LoggingEvent = loggingEvent;
            this.LoggingMessage = loggingMessage;
        }
    }
}
