/*
 * Relays exception notifications to subscribers through one static event, and defines two
 * exception types that carry a message and a caller-supplied HResult.
 */
using System;

namespace obrevex.shared.exception
{
    public static class ObrevexSharedCommonExceptionEvent
    {
        public delegate void OnNewExceptionEvent(object sender, EventArgs e);
        public static event OnNewExceptionEvent OnNewException;
        public static void NewExceptionEvent(object sender, EventArgs e)
        {
            // With no subscribers the null-conditional call does nothing, so raising never throws
            // a NullReferenceException.
            OnNewException?.Invoke(sender, e);
        }
    }

    [Serializable()]
    public class SystemDirectoryNotFound : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// The error code replaces the default HResult that the base constructor assigns.
        /// </summary>
        public SystemDirectoryNotFound(string message, int errorcode) : base(message) => this.HResult = errorcode;
    }

    [Serializable()]
    public class FentavoEventHandlerNotFound : System.Runtime.InteropServices.ExternalException
    {
        public FentavoEventHandlerNotFound(string message, int errorcode) : base(message) => this.HResult = errorcode;
    }
}
