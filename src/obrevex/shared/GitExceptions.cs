using System;

namespace obrevex.shared
{
    [Serializable()]
    public class GitRepositoryPathNotFound : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// Building this exception writes a red entry to the system log straight away, even if it
        /// is never thrown, using the caller's event args.
        /// </summary>
        public GitRepositoryPathNotFound(System.EventArgs e, string message = "") : base(message)
        {
            EventLogEntry log = new EventLogEntry() { Text = message, Color = System.Drawing.Color.Red };

            FentavoEventHandler.NewSystemLogEntryEvent(log, e);
        }

    }

    [Serializable()]
    public class GitRepositoryNotFound : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// The message goes to the base exception and to the log entry, which is raised with fresh
        /// empty event args as soon as the object is built.
        /// </summary>
        public GitRepositoryNotFound(string message = "") : base(message)
        {
            EventLogEntry log = new EventLogEntry() { Text = message, Color = System.Drawing.Color.Red };

            FentavoEventHandler.NewSystemLogEntryEvent(log, new System.EventArgs());
        }
    }

    [Serializable()]
    public class GitLoginFailed : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// Like the repository case, logs red on construction, not on throw.
        /// </summary>
        public GitLoginFailed(string message = "") : base(message)
        {
            EventLogEntry log = new EventLogEntry() { Text = message, Color = System.Drawing.Color.Red };

            FentavoEventHandler.NewSystemLogEntryEvent(log, new System.EventArgs());
        }
    }
}
