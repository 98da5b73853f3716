/*
 * Signals an invalid QR code configuration, building the message either from a free-text reason or
 * from the size of a relay configuration or program slot collection.
 */
using System;
using System.Collections.Generic;
using SHS.SAT.FittingApps.FitAppBaseContracts;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    [Serializable]
    public class InvalidQrCodeConfigurationException : Exception
    {
        /// <summary>
        /// The reason is wrapped in a fixed prefix and a trailing period, so "missing slots"
        /// becomes "QR Code configuration is invalid. missing slots.".
        /// </summary>
        public InvalidQrCodeConfigurationException(string message) : base(
            $"QR Code configuration is invalid. {message}.")
        {
        }

        /// <summary>
        /// Reports the collection's Count, or the word null when the collection itself is null; a
        /// list of 3 items gives "Length of QR Code configuration is invalid: 3".
        /// </summary>
        public InvalidQrCodeConfigurationException(ICollection<AppSmartRelayConfigDto> qrConfiguration) : base(
            $"Length of QR Code configuration is invalid: {(qrConfiguration == null ? "null" : qrConfiguration.Count.ToString())}")
        {
        }

        public InvalidQrCodeConfigurationException(ICollection<ProgramSlotConfigDto> programSlotConfigList) : base(
            $"Length of QR Code programs is invalid: {(programSlotConfigList == null ? "null" : programSlotConfigList.Count.ToString())}")
        {
        }

        protected InvalidQrCodeConfigurationException(System.Runtime.Serialization.SerializationInfo serializationInfo,
            System.Runtime.Serialization.StreamingContext streamingContext)
        {
        }
    }
}
