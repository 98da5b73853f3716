/*
 * Numbers the Brivivia adaptive learning modes. Values run from 1 to 27 but skip 12 to 14, so
 * casting those integers gives an unnamed value.
 */
namespace Foundation.Core.BusinessLayer.DataStructures
{
    /// <summary>
    /// Pnl Adaptive (Brivivia) Learning Mode Index.
    /// </summary>
    public enum EnumPnlBrivivia
    {
        /// <summary>
        /// Numbering starts at 1, so a default EnumPnlBrivivia value of 0 matches no member.
        /// </summary>
        Universal = 1,
        NoisyEnvironment = 2,
        PhoneAcoustically = 3,
        PhonemT = 4,
        BluetoothPhone = 5,
        Music = 6,
        Tv = 7,
        OutdoorSport = 8,
        Privacy = 9,
        Tinnitus = 10,
        InductionLoopmT = 11,
        AudioInput = 15,
        Stroll = 16,
        StreamingAudio = 17,
        EasyTekFm = 18,
        PhoneMt = 19,
        PhoneT = 20,
        InductionLoopT = 21,
        Dereverberation = 22,
        CrossPhone = 23,
        HomeListening = 24,
        LiveListening = 25,
        MakingMusic = 26,
        MusicPlusHd = 27,
    }
}
