/*
 * Thrown when a ReceiverSide value cannot be handled. The message contains the value's ToString
 * text.
 */
namespace Foundation.Core.BusinessLayer.DataStructures
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class InvalidReceiverSideException : Exception
    {
        public InvalidReceiverSideException(ReceiverSide receiverSide)
            : base($"Invalid receiver side: {receiverSide}")
        {
        }

        protected InvalidReceiverSideException(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
        }
    }
}
