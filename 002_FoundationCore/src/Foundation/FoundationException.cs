/*
 * Base exception for the library, taking a message and an optional inner exception.
 * UnknownSysIdException derives from it.
 */
using System;
using System.Runtime.Serialization;

namespace Foundation.Core
{
    [Serializable]
    public class FoundationException : Exception
    {
        public FoundationException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        protected FoundationException(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
        }

        // This constructor is needed for serialization.
        protected FoundationException()
        {
        }
    }
}
