using System;

/// <summary>
/// fentavo namespace definition
/// </summary>
namespace fentavo.shared
{
    /// <summary>
    /// custom exception FentavoEventHandlerNotFound to be thrown when a class instance is expected but the class object
    /// is null.
    /// </summary>
    [Serializable]
    public class FentavoEventHandlerNotFound : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// constructor for the custom exception
        /// </summary>
        /// <param name="message">message to be attached to the exception</param>
        /// <param name="errorcode">errorcode outlined for the particular exception</param>
        public FentavoEventHandlerNotFound(string message, int errorcode) : base(message)
        {
            // Assigned after the base constructor so the caller's errorcode replaces the default
            // HResult that ExternalException(message) sets.
            this.HResult = errorcode;
        }
    }
}
