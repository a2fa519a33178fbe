using System;
namespace obrevex.devices.iolink.Exceptions
{
    #region Iolink

    /// <summary>
    /// IO-Link Project No Name Found
    /// </summary>
    public class IolinkProjectNoNameFoundException : Exception
    {
        /// <summary>
        /// IOLink Project No Name Found
        /// </summary>
        public IolinkProjectNoNameFoundException()
            : base() { }

        /// <summary>
        /// IOLink Project No Name Found
        /// </summary>
        /// <param name="message">The message.</param>
        public IolinkProjectNoNameFoundException(string message)
            : base(message) { }

        /// <summary>
        /// IOLink Project No Name Found
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public IolinkProjectNoNameFoundException(string message, Exception inner)
            : base(message, inner) { }
    }

    /// <summary>
    /// IO-Link Project List Not Found
    /// </summary>
    public class IolinkProjectListNotFoundException : Exception
    {
        /// <summary>
        /// IO-Link Project List Not Found
        /// </summary>
        public IolinkProjectListNotFoundException()
            : base() { }

        /// <summary>
        /// IO-Link Project List Not Found
        /// </summary>
        /// <param name="message">The message.</param>
        public IolinkProjectListNotFoundException(string message)
            : base(message) { }

        /// <summary>
        /// IO-Link Project List Not Found
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public IolinkProjectListNotFoundException(string message, Exception inner)
            : base(message, inner) { }
    }

    /// <summary>
    /// IO-Link Project Delete Failed
    /// </summary>
    public class IolinkProjectDeleteFailedException : Exception
    {
        /// <summary>
        /// IO-Link Project Delete Failed
        /// </summary>
        public IolinkProjectDeleteFailedException()
            : base() { }

        /// <summary>
        /// IO-Link Project Delete Failed
        /// </summary>
        /// <param name="message">The message.</param>
        public IolinkProjectDeleteFailedException(string message)
            : base(message) { }

        /// <summary>
        /// IO-Link Project Delete Failed
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public IolinkProjectDeleteFailedException(string message, Exception inner)
            : base(message, inner) { }
    }

    /// <summary>
    /// Save IO-Link Project Failed
    /// </summary>
    public class SaveIolinkProjectFailedException : Exception
    {
        /// <summary>
        /// Save IO-Link Project Failed
        /// </summary>
        public SaveIolinkProjectFailedException()
            : base() { }

        /// <summary>
        /// Save IO-Link Project Failed
        /// </summary>
        /// <param name="message">The message.</param>
        public SaveIolinkProjectFailedException(string message)
            : base(message) { }

        /// <summary>
        /// Save IO-Link Project Failed
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public SaveIolinkProjectFailedException(string message, Exception inner)
            : base(message, inner) { }
    }

    #endregion
}
