namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Command Processing Status
    /// </summary>
    public enum CommandProcessingStatus
    {
        /// <summary>
        /// Acoustic Command Success
        /// </summary>
        AcousticCommandSuccess = 0,

        /// <summary>
        /// Volume Low
        /// </summary>
        VolumeLow,

        /// <summary>
        /// Volume High
        /// </summary>
        VolumeHigh,

        /// <summary>
        /// Headset Connected
        /// </summary>
        HeadsetConnected,

        /// <summary>
        /// BT Device Connected
        /// </summary>
        BluetoothDeviceConnceted,

        /// <summary>
        /// Call in Progress
        /// </summary>
        CallInProgress,

        /// <summary>
        /// Unknown Acoustic Command Failure
        /// </summary>
        AcousticCommandFailure,

        /// <summary>
        /// BLE Command Success
        /// </summary>
        BleCommandSuccess = 10,

        /// <summary>
        /// BLE Command Failure
        /// </summary>
        BleCommandFailure = 11,

        /// <summary>
        /// Command Queue is empty
        /// </summary>
        CommandQueueEmpty = 20,

        /// <summary>
        /// Do not disturb
        /// </summary>
        DoNotDisturb = 30,

        /// <summary>
        /// Any external audio streaming
        /// </summary>
        ExternalAudioConnected = 40,
    }
}
