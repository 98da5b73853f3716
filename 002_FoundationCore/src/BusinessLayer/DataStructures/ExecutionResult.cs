/*
 * Describes the outcome of an operation as a success flag plus an error code that says why it
 * failed. Both values are set once in the constructor and cannot change afterwards.
 */
namespace Foundation.Core.BusinessLayer.DataStructures
{
    public class ExecutionResult
    {
        public bool ExecutionSuccessful { get; }

        public ErrorCode Error { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionResult"/> class.
        /// </summary>
        /// <param name="executionSuccessful"><c>true</c> if execution was successful; <c>false</c> otherwise.</param>
        /// <param name="error">The error code.</param>
        public ExecutionResult(bool executionSuccessful, ErrorCode error = ErrorCode.None)
        {
            ExecutionSuccessful = executionSuccessful;
            Error = error;
        }

        /// <summary>
        /// Codes are grouped in blocks of sixteen. General codes use 0 to 15, BLE codes 16 to 31
        /// and acoustic codes 32 to 47, and each block ends with its own unknown-error code at the
        /// block's last value.
        /// </summary>
        public enum ErrorCode : int
        {
            None = 0,
            NoChannelsAvailable = 1,
            CommandNotAvailableForChannel = 2,
            ExecutionCancelled = 3,
            NotSupported = 4,

            UnknownError = 15,

            BleDeviceNotConnected = 16,
            BleWriteFailed = 17,
            BleUnknownError = 31,

            AcousticVolumeLow = 32,
            AcousticVolumeHigh = 33,
            AcousticHeadsetConnected = 34,
            AcousticBluetoothDeviceConnected = 35,
            AcousticCallInProgress = 36,
            AcousticDoNotDisturb = 37,
            AcousticUnknownError = 47
        }
    }
}
