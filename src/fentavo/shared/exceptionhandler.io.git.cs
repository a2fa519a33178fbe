using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using obrevex.shared;

namespace fentavo.shared
{
    /// <summary>
    /// custom exception GitRepositoryPathNotFound to be thrown when a Git Repository path is inaccurate or invalid.
    /// </summary>
    [Serializable]
    public class GitRepositoryPathNotFound : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// constructor for the custom exception
        /// </summary>
        /// <param name="eventHandler">event handler receiving the system log entry</param>
        /// <param name="e">event arguments passed along with the log entry</param>
        /// <param name="message">message to be written to the system log</param>
        public GitRepositoryPathNotFound(FentavoEventHandler eventHandler, EventArgs e, string message = "") : base(message)
        {
            EventLogEntry logEntry = new EventLogEntry() { Text = message, Color = Color.Red };
            // The red log entry is posted while the exception is being built, before any throw; a
            // null eventHandler makes construction itself fail with NullReferenceException.
            eventHandler.NewSystemLogEntryEvent(logEntry, e);
        }
    }

    /// <summary>
    /// custom exception GitRepositoryNotFound to be thrown when a Git Repository is not present in the specified path.
    /// </summary>
    [Serializable]
    public class GitRepositoryNotFound : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// constructor for the custom exception
        /// </summary>
        /// <param name="eventHandler">event handler receiving the system log entry</param>
        /// <param name="message">message to be attached to the exception</param>
        public GitRepositoryNotFound(FentavoEventHandler eventHandler, string message = "") : base(message)
        {
            // The entry is posted as soon as the exception object is created, whether or not it is
            // thrown, and a null eventHandler fails here.
            EventLogEntry logEntry = new EventLogEntry() { Text = message, Color = Color.Red };
            eventHandler.NewSystemLogEntryEvent(logEntry, new EventArgs());
        }
    }

    /// <summary>
    /// custom exception GitLoginFailed to be thrown when a Git Login failed using the supplied credentials.
    /// </summary>
    [Serializable]
    public class GitLoginFailed : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// constructor for the custom exception
        /// </summary>
        /// <param name="eventHandler">event handler receiving the system log entry</param>
        /// <param name="message">message to be attached to the exception</param>
        public GitLoginFailed(FentavoEventHandler eventHandler, string message = "") : base(message)
        {
            EventLogEntry logEntry = new EventLogEntry() { Text = message, Color = Color.Red };
            // Same rule as GitRepositoryNotFound: the log entry goes out during construction, and
            // eventHandler must not be null.
            eventHandler.NewSystemLogEntryEvent(logEntry, new EventArgs());
        }
    }
}
