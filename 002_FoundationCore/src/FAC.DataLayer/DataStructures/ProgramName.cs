/*
 * Hearing program names with fixed ids from Off (0) to EarProtection (26); the explicit values
 * keep each id stable regardless of member order.
 */
namespace Foundation.Core.BusinessLayer.DataStructures
{
    using System;

    /// <summary>
    /// The error flag is not set, so any use compiles with a warning instead of failing.
    /// </summary>
    [Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
    public enum ProgramName
    {
        Off                     = 0,
        Universal               = 1,
        NoisyEnvironment        = 2,
        PhoneAcoustically       = 3,
        PhonemT                 = 4,
        BluetoothPhone          = 5,
        Music                   = 6,
        Tv                      = 7,
        OutdoorSport            = 8,
        Privacy                 = 9,
        Tinnitus                = 10,
        TwinPhone               = 11,
        InductionLoopmT         = 12,
        AudioInput              = 13,
        Stroll                  = 14,
        StreamingAudio          = 15,
        EasyTekFm               = 16,
        /// <summary>
        /// PhoneMt (17) and PhonemT (4) differ only by letter case, so case-insensitive name
        /// matching cannot tell them apart.
        /// </summary>
        PhoneMt                 = 17,
        PhoneT                  = 18,
        InductionLoopT          = 19,
        Dereverberation         = 20,
        CrossPhone              = 21,
        HomeListening           = 22,
        LiveListening           = 23,
        MakingMusic             = 24,
        MusicPlusHd             = 25,
        EarProtection           = 26,
    }
}
