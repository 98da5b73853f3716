/*
 * Byte-sized control ids and request/answer message ids; each answer id is its request id plus
 * one, as in 0xf3/0xf4, 0xf9/0xfa, 0xfb/0xfc and 0xfd/0xfe.
 */
namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Defines the avilable control id's
    /// </summary>
    public enum EnumCommandClassifier : byte
    {
        VolumeControl = 0x01,

        SoundBalance = 0x02,

        ProgramChange = 0x03,

        TinnitusMasker = 0x04,

        IntelliZoom = 0x05,

        CrossVolumeAbs = 0x06,

        Slnf = 0x07,

        PowerOnDelay = 0x08,

        RecMute = 0x0B, // = MicMute; 0x0B

        /// <summary>
        /// Shares 0x0B with RecMute, as LowBatteryInterval and BatteryStatus share 0x20; such pairs
        /// compare equal and cannot be separate switch cases.
        /// </summary>
        MicMute = 0x0B,

        StandBy = 0x0C,

        Arc = 0x1C,

        SystemSounds = 0x1D,

        LowBatteryInterval = 0x20,

        Aad = 0x19,

        /// <summary>
        /// Given in decimal, so 39 is 0x27 and AudioStreaming's 20 is 0x14.
        /// </summary>
        RfOpMode = 39,

        AudioStreaming = 20,

        //// BLED01
        RequestSys = 0xf3,

        AnswerSys = 0xf4,

        RequestStatus = 0xf9,

        AnswerStatus = 0xfa,

        RequestCfg = 0xfb,

        AnswerCfg = 0xfc,

        RequestUct = 0xfd,

        AnswerUct = 0xfe,

        //// Command classifier not attached to control id
        BatteryStatus = 0x20,

        FourBandEqualizer = 0x1A,

        BasicFitting = 100,

        RfKeepAlive = 102 // see EnumCommandClassifier.RfOpMode
    }
}
