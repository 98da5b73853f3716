// ReSharper disable once CheckNamespace
namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Acknowledge enums to be converted into bytes
    /// </summary>
    public enum EnumAck : byte
    {
        /// <summary>
        /// No ack for Write operation
        /// </summary>
        NoAck = 0x00,

        /// <summary>
        /// Ack for Write operation
        /// </summary>
        Ack = 0x20
    }

    /// <summary>
    /// Invalid = 0, so an unset field reads as Invalid rather than as a real activity.
    /// </summary>
    public enum EnumActivityType
    {
        Invalid = 0,
        NotMoving,
        Moving,
        Car,
        Bike
    }

    /// <summary>
    /// Bonded device access type of an accessory
    /// </summary>
    public enum EnumBondedDeviceAccessType : byte
    {
        /// <summary>
        /// Access type to put in the whitelist
        /// </summary>
        Access = 0x01,

        /// <summary>
        /// Access type to clear the whitelist
        /// </summary>
        Clear = 0x02
    }

    /// <summary>
    /// Query bonded device types
    /// </summary>
    public enum EnumBondedDeviceType : byte
    {
        /// <summary>
        /// Byte-backed; None = 0, and the device kinds are numbered 1 to 7.
        /// </summary>
        None = 0,
        HI = 1,
        RemoteControl = 2,
        TvBox = 3,
        Microphone = 4,

        /// <summary>
        /// Cable2 accessory
        /// </summary>
        AudioClip = 5,

        /// <summary>
        /// Only for Autoring
        /// </summary>
        FittingDongle = 6,

        iOSDevice = 7,
    }

    /// <summary>
    /// List of currently supported accessories
    /// </summary>
    public enum EnumAudioStreamingSource
    {
        /// <summary>
        /// Values run from 0x00 to 0x0F, so they all fit in the low four bits.
        /// </summary>
        None = 0x00,
        MfiDevice = 0x01,
        TvBoxMono = 0x02,
        TvBoxStereo = 0x03,
        TvBoxSurround = 0x04,
        PhoneClipMusic = 0x05,
        PhoneClipTelecoil = 0x06,
        PhoneClipRemoteMicPartner = 0x07,
        PhoneClipRemoteMicTable = 0x08,
        PhoneClipeLineIn = 0x09,
        PhoneClipDai = 0x0A,
        PhoneClipHfpNarrowBand = 0x0B,
        PhoneClipHfpWideBand = 0x0C,
        TelecoilPhone = 0x0D,
        Dai = 0x0E,
        Reserved = 0x0F
    }

    /// <summary>
    /// BLE operations
    /// </summary>
    public enum EnumBleOperation
    {
        /// <summary>
        /// Values 0 to 3 are set explicitly, so adding an operation does not move them.
        /// </summary>
        Read = 0x00,

        Write = 0x01,

        Notify = 0x02,

        Indicate = 0x03
    }
}
