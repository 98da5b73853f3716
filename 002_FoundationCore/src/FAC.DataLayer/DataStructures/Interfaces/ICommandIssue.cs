/*
 * Issue codes grouped by high nibble: 0x0_ for channel selection, 0x10 for BLE connection, 0x2_
 * for acoustic problems, with 0x2F as the acoustic catch-all.
 */
namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>
    /// Command issue codes
    /// </summary>
    public enum HiCommandIssueCodes
    {
        None = 0x00,

        NoChannelsAvailable = 0x01,

        CommandNotAvailableForChannel = 0x02,

        BleDeviceNotConnected = 0x10,

        AcousticVolumeLow = 0x20,

        AcousticVolumeHigh = 0x21,

        AcousticHeadsetConnected = 0x22,

        AcousticBluetoothDeviceConnected = 0x23,

        AcousticCallInProgress = 0x24,

        AcousticDoNotDisturb = 0x25,

        AcousticUnknownError = 0x2F
    }
}
