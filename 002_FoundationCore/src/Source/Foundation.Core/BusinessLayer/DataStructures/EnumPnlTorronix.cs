/*
 * Numbers the Torronix learning modes. Names shared with EnumPnlBrivivia often have other values
 * here, so casting a number from one enum to the other gives the wrong mode.
 */
namespace Foundation.Core.BusinessLayer.DataStructures
{
    /// <summary>
    /// Torronix Learning Mode Index.
    /// </summary>
    public enum EnumPnlTorronix
    {
        Universal = 1,
        NoisyEnvironment = 2,
        PhoneAcoustically = 3,
        /// <summary>
        /// PhonemT is 23 and PhoneT is 4 here, while EnumPnlBrivivia has PhonemT at 4.
        /// </summary>
        PhonemT = 23,
        BluetoothPhone = 5,
        Music = 6,
        Tv = 7,
        OutdoorSport = 8,
        Tinnitus = 10,
        AudioInput = 15,
        AfternoonStroll = 16,
        StreamingAudio = 17,
        EasyTekFm = 18,
        PhoneMt = 19,
        PhoneT = 4,
        Dereverberation = 30,
        CrossPhone = 29,
        HomeListening = 28,
        LiveListening = 25,
        MakingMusic = 26,
        MusicPlusHd = 27,
        EarProtection = 11,
    }
}
