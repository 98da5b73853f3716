namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// The label of a hearing program's name (Program.ProgramNameLabel; ProgramNameLabels maps the device's value to it).
    /// </summary>
    public enum ProgramNameLabel
    {
        Unknown,
        Off,
        Universal,
        NoisyEnvironment,
        PhoneAcoustically,
        Dereverberation,
        OutdoorSport,
        Stroll,
        Tv,
        Privacy,
        Music,
        HomeListening,
        LiveListening,
        MakingMusic,
        MusicPlusHd,
        Tinnitus,
        TwinPhone,
        PhoneTeleCoilMicrophone,
        PhoneMicrophoneTeleCoil,
        PhoneT,
        InductionLoopTeleCoilMicrophone,
        InductionLoopTeleCoil,
        EarProtection,
        BluetoothPhone,
        AudioInput,
        StreamingAudio,
        EasyTekFm,
        CrossPhone
    }
}
