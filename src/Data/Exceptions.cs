/*
 * Two serializable application exceptions for the data layer. Each offers a message constructor, a
 * message-and-cause constructor, and a protected constructor used when an instance is
 * deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.Framework.Data
{
    [Serializable]
    public class ConstraintViolationException : ApplicationException
    {
        /// <summary>
        /// Serializable exceptions need this constructor so the runtime can rebuild the instance
        /// from stored data; it only passes both arguments to the base.
        /// </summary>
        protected ConstraintViolationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ConstraintViolationException(string message) : base(message)
        {
        }

        public ConstraintViolationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class RollbackInTransactionException : ApplicationException
    {
        protected RollbackInTransactionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public RollbackInTransactionException(string message) : base(message)
        {
        }

        public RollbackInTransactionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
