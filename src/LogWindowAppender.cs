using System;
using System.Windows.Forms;

using log4net.Appender;
using log4net.Core;

/// <summary>
/// Extends the log4net AppenderSkeleton class; the rendered text is passed on but not shown anywhere
/// </summary>
class LogWindowAppender : AppenderSkeleton
{

    public LogWindowAppender() { }

    /// <summary>
    /// Receives the rendered text; nothing is displayed yet.
    /// </summary>
    private void AppendOnTextbox(String text)
    {
    }

    protected override void Append(LoggingEvent loggingEvent)
    {
        // Any failure while rendering is swallowed so that logging can never throw into the
        // caller.
        try
        {
            // Simply get the text, and append it.
            AppendOnTextbox(RenderLoggingEvent(loggingEvent));
        }
        catch { }
    }

    private delegate void MessageWriter(String text);
}
