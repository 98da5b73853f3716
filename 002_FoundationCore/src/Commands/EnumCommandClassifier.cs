using System;

namespace Foundation.Core.BusinessLayer.Commands
{
    [Flags]
    public enum EnumCommandClassifier : byte
    {
        /// <summary>
        /// Explicit byte values, so changing one changes the classifier byte.
        /// </summary>
        VolumeControl = 0x01,
        SoundBalance = 0x02,
        ProgramChange = 0x03,
        TinitusMasker = 0x04,
        IntelliZoom = 0x05,
        CrossVolumeAbs = 0x06,
        Slnf = 0x07,
        PowerOnDelay = 0x08,
        /// <summary>
        /// RecMute and MicMute share 0x0B, so a received byte maps to one name only.
        /// </summary>
        RecMute = 0x0B,
        MicMute = 0x0B,
        StandBy = 0x0C,
        Arc = 0x1C,
        SystemSounds = 0x1D,
        /// <summary>
        /// LowBatteryInterval and BatteryStatus both equal 0x20.
        /// </summary>
        LowBatteryInterval = 0x20,
        Aad = 0x19,
        RfOpMode = 0x27,

        // Neutral
        AudioStreaming = 0x14,

        /// <summary>
        /// Requests and answers pair up: each answer is its request plus one, for example 0xF3 to
        /// 0xF4.
        /// </summary>
        RequestSys = 0xF3, //System Parameter Request     (= 0xF3)
        AnswerSys = 0xF4, //System Parameter Answer      (= 0xF4)
        RequestStatus = 0xF9, //Status Info Request          (= 0xF9)
        AnswerStatus = 0xFA, //Status Info Answer           (= 0xFA)
        RequestCfg = 0xFB, //Configuration Request        (= 0xFB)
        AnswerCfg = 0xFC, //Configuration Answer         (= 0xFC)
        RequestUct = 0xFD, //Configuration Update Request             (= 0xFD)
        AnswerUct = 0xFE, //Configuration Update Answer, Command ack,nack         (= 0xFE)

        BatteryStatus = 0x20,
        FourBandEqualizer = 0x1A,
        BasicFitting = 0x64,
        RfKeepAlive = 0x66
    }
}
