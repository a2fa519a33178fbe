namespace obrevex.shared
{
  using System;

  /// <summary>
  /// Thrown when the expected value in the database was not found
  /// </summary>
  [Serializable]
  public class EntryNotFoundInDatabaseException : Exception
  {
    #region Initialization

    /// <summary>
    /// Initializes a new instance of the <see cref="EntryNotFoundInDatabaseException"/> class.
    /// </summary>
    public EntryNotFoundInDatabaseException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EntryNotFoundInDatabaseException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    public EntryNotFoundInDatabaseException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EntryNotFoundInDatabaseException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner.</param>
    public EntryNotFoundInDatabaseException(string message, Exception inner)
      : base(message, inner)
    {
    }

    #endregion Initialization
  }
}
