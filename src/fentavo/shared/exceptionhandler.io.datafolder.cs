using System;
using System.Security;

/// <summary>
/// fentavo namespace definition
/// </summary>
namespace fentavo.shared
{
    /// <summary>
    /// custom exception SystemDirectoryNotFound to be thrown when the specified system directory doesn't exist.
    /// </summary>
    [Serializable]
    public class SystemDirectoryNotFound : System.Runtime.InteropServices.ExternalException
    {
        /// <summary>
        /// constructor for the custom exception
        /// </summary>
        /// <param name="message">message to be attached to the exception</param>
        /// <param name="errorcode">errorcode outlined for the particular exception</param>
        public SystemDirectoryNotFound(string message, int errorcode) : base(message)
        {
            // ExternalException(message) gives HResult a default value, so the caller's errorcode
            // must be assigned here after the base call to replace it.
            this.HResult = errorcode;
        }
    }
}
