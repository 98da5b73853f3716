/*
 * Command outcome codes grouped by explicit bases: the acoustic results take 0 to 6, BLE results
 * 10 and 11, and the three single states 20, 30 and 40.
 */
namespace Foundation.Core.BusinessLayer.CommandProcessor
{
    public enum CommandProcessingStatus
    {
        #region Acoustic
        AcousticCommandSuccess,
        VolumeLow,
        VolumeHigh,
        HeadsetConnected,
        BluetoothDeviceConnceted,
        CallInProgress,
        /// <summary>
        /// AcousticCommandFailure is 6; if the acoustic group grows past 9 it collides with
        /// BleCommandSuccess.
        /// </summary>
        AcousticCommandFailure,
        #endregion

        #region BLE
        BleCommandSuccess = 10,
        BleCommandFailure,
        #endregion

        CommandQueueEmpty = 20,

        DoNotDisturb = 30,

        ExternalAudioConnected = 40
    }
}
