namespace Foundation.Core.Models
{
    /// <summary>
    /// The name label of a hearing program, independent of the platform's and brand's program name label (PNL) code (see ProgramNameLabels).
    /// </summary>
    public enum ProgramNameLabel
    {
        Unknown = -1,
        Off = 0,
        Universal,
        NoisyEnvironment,
        PhoneAcoustically,
        PhoneTeleCoilMicrophone,
        PhoneMicrophoneTeleCoil,
        PhoneT,
        BluetoothPhone,
        TwinPhone,
        CrossPhone,
        Music,
        MusicPlusHd,
        MakingMusic,
        Tv,
        OutdoorSport,
        Stroll,
        Privacy,
        Tinnitus,
        InductionLoopTeleCoilMicrophone,
        InductionLoopTeleCoil,
        AudioInput,
        StreamingAudio,
        EasyTekFm,
        Dereverberation,
        HomeListening,
        LiveListening,
        EarProtection
    }
}
