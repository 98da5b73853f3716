/*
 * Thrown for an unrecognised system ID, with the numeric ID placed in the message. The
 * serialization constructor is private because the class is sealed.
 */
using System;
using System.Runtime.Serialization;

namespace Foundation.Core.Internals.Exceptions
{
    [Serializable]
    public sealed class UnknownSysIdException: FoundationException
    {
        public UnknownSysIdException(uint sysId)
            : base($"Unknown System ID: {sysId}")
        {
        }

        private UnknownSysIdException(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
        }
    }
}
