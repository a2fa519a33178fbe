using System;

namespace fentavo.shared.database.exception
{
    /// <summary>
    /// custom exception EntryNotFoundInDatabaseException to be thrown when an entry
    /// is not present in the database.
    /// </summary>
    [Serializable]
    public class EntryNotFoundInDatabaseException : Exception
    {
        public EntryNotFoundInDatabaseException()
        { }

        /// <summary>
        /// The message becomes Exception.Message; the parameterless form above leaves the
        /// framework's default text.
        /// </summary>
        public EntryNotFoundInDatabaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as InnerException so its stack trace is not lost.
        /// </summary>
        public EntryNotFoundInDatabaseException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
