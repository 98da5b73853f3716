/*
 * Names hearing-instrument commands with implicit values from Volume = 0, so Program is 2 and
 * CrossVolume 29; inserting a member renumbers every later one.
 */
namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Enum for all the currently supported HI commands
    /// </summary>
    public enum EnumCommand
    {
        Volume = 0,
        SoundBalance,
        Program,
        Tinnitus,
        IntelliZoom,
        Slnf,
        PowerOnDelay,
        RecMute,
        /// <summary>
        /// Unlike in EnumCommandClassifier, RecMute (7) and MicMute (8) have distinct values here.
        /// </summary>
        MicMute,
        StandBy,
        AcousticPairing,
        EnableSystemSounds,
        PlaySystemSounds,
        SystemSoundLoudness,
        LowBatteryInterval,
        Aad,
        RfOpMode,
        RfOff,
        ConfigFile,
        Fb4H,
        BondedDeviceAccess,
        NeleAudioStream,
        TvBoxStream,
        TvBoxVolume,
        BatteryStatus,
        FourBandEqualizer,
        BasicFitting,
        RfKeepAlive,
        PhoneClipRemoteMic,
        CrossVolume
    }
}
