/*
 * Declares the library's serializable exception types. Most of them prepend a fixed static
 * localmessage to the caller's message, so callers pass only the specific detail. Each type offers
 * the usual constructor set, including a protected SerializationInfo constructor that
 * deserialization calls.
 */
using System;
using System.Runtime.Serialization;


namespace PersistentLib
{
    #region ClosedTransactionException
    /// <summary>
    /// A message "X" becomes "Transaction Already Closed. X". The constructor that takes only an
    /// inner exception uses the prefix alone as its message.
    /// </summary>
    [Serializable]
    public class ClosedTransactionException : Exception
    {
        /// <summary>
        /// This field is static but not readonly, so assigning to it changes the prefix for every
        /// later instance of this type.
        /// </summary>
        private static string localmessage = "Transaction Already Closed. ";
        public ClosedTransactionException(string message)
            : base(localmessage + message)
        {
        }
        /// <summary>
        /// Restores Message and InnerException from stored data. The prefix is not added again,
        /// because the stored message already contains it.
        /// </summary>
        protected ClosedTransactionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ClosedTransactionException(string message, Exception inner)
            : base(localmessage + message, inner)
        {
        }

        public ClosedTransactionException(Exception inner)
            : base(localmessage, inner)
        {
        }

        public ClosedTransactionException()
            : base(localmessage)
        {
        }
    }
    #endregion

    #region InvalidFieldSize

    /// <summary>
    /// Uses the same prefix scheme as above, but has no constructor that takes only an inner
    /// exception.
    /// </summary>
    [Serializable]
    public class InvalidFieldSizeException : Exception
    {
        private static string localmessage = "Invalid Field Size Exception. ";

        public InvalidFieldSizeException(string message)
            : base(localmessage + message)
        {
        }
        protected InvalidFieldSizeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidFieldSizeException(string message, Exception inner)
            : base(localmessage + message, inner)
        {
        }

        public InvalidFieldSizeException()
            : base(localmessage)
        {
        }
    }
    #endregion

    #region Exceptions
    /// <summary>
    /// Unlike the other types in this file, this one passes the message to Exception unchanged,
    /// with no prefix.
    /// </summary>
    [Serializable]
    public class OperationFailedException : Exception
    {
        public OperationFailedException(string message)
            : base(message)
        {
        }
        protected OperationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public OperationFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Takes no message, so Exception fills in its own default message.
        /// </summary>
        public OperationFailedException()
        {
        }
    }

    // Invalid Attribtue Exception
    [Serializable]
    public class InvalidAttributeException : Exception
    {
        /// <summary>
        /// Greek prefix saying that an attribute was assigned wrongly. The caller's message is
        /// appended after its trailing space.
        /// </summary>
        private static string localmessage = "Κάνετε λάθος ανάθεση σε attribute. ";
        public InvalidAttributeException(string message)
            : base(localmessage + message)
        {
        }
        protected InvalidAttributeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public InvalidAttributeException(string message, Exception inner)
            : base(localmessage + message, inner)
        {
        }

        public InvalidAttributeException()
            : base(localmessage)
        {
        }
    }

    [Serializable]
    public class UnspecifiedTableNameAttributeException : Exception
    {
        /// <summary>
        /// Greek prefix saying that TableName has not been set in the attributes.
        /// </summary>
        private static string localmessage = "Δεν έχετε ορίσει το TableName στα attributes. ";

        public UnspecifiedTableNameAttributeException(string message)
            : base(localmessage + message)
        {
        }
        protected UnspecifiedTableNameAttributeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public UnspecifiedTableNameAttributeException(string message, Exception inner)
            : base(localmessage + message, inner)
        {
        }

        public UnspecifiedTableNameAttributeException()
            : base(localmessage)
        {
        }
    }
    #endregion

    #region  BusinessRuleException
    [Serializable]
    public class BusinessRuleException : Exception
    {
        /// <summary>
        /// Greek prefix saying the assignment is refused because logical criteria are not met. The
        /// message argument can name the rule that failed.
        /// </summary>
        private static string localmessage = "Δεν επιτρέπεται η ανάθεση που προσπαθείτε να κάνετε λόγο μη ικανοποίησης λογικών κριτηρίων. ";

        public BusinessRuleException(string message)
            : base(localmessage + message)
        {
        }


        /// <summary>
        /// Deserialization constructor, the same as in the other types.
        /// </summary>
        protected BusinessRuleException
            (SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        public BusinessRuleException(string message, Exception inner)
            : base(localmessage + message, inner)
        {
        }

        public BusinessRuleException()
            : base(localmessage)
        {
        }
    }
    #endregion

    #region Not Implemented Exception
    /// <summary>
    /// Shares its simple name with System.NotImplementedException. Code inside namespace
    /// PersistentLib resolves the bare name to this type, while a file with using directives for
    /// both System and PersistentLib must qualify it.
    /// </summary>
    [Serializable]
    public class NotImplementedException : Exception
    {
        private static string localmessage = "Not Implemented Functionality: ";

        /// <summary>
        /// For example, "Export" gives the message "Not Implemented Functionality: Export".
        /// </summary>
        public NotImplementedException(string functionalityDescription)
            : base(localmessage + functionalityDescription)
        {
        }
        protected NotImplementedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public NotImplementedException(string functionalityDescription, Exception inner)
            : base(localmessage + functionalityDescription, inner)
        {
        }

        public NotImplementedException()
            : base(localmessage)
        {
        }
    }

    #endregion

}
