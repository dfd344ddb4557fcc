using log4net.Appender;
using log4net.Core;

namespace Plugin.UI.LogWindow
{
    /// <summary>
    /// En appender som loggar meddelanden till
    /// en ListView i panelen i logfönstret.
    /// </summary>
    class ListViewAppender : AppenderSkeleton
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ListViewAppender()
        { }

        /// <summary>
        /// Appenderar loggningshändelsen.
        /// </summary>
        /// <param name="loggingEvent">Logghändelsen som ska appenderas.</param>
        protected override void Append( LoggingEvent loggingEvent )
        {
            // The message is rendered with this appender's layout on the logging thread. AppendLog
            // only queues the entry.
            LogWin.Instance.LogWindow.AppendLog( new Logging( loggingEvent, this.RenderLoggingEvent( loggingEvent ) ) );
        }
    }
}
