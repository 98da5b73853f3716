/*
 * Read-write app settings and pairing state: app mode, version, brand and language, acoustic and
 * RF addresses for each ear, binaural and RF flags, user options, pairing progress and stored
 * alert messages.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.DBManager
{
    public interface IFoundationConfigurationManager
    {
        EnumAppMode AppMode { get; set; }

        string AppVersion { get; set; }

        string DatabaseVersion { get; set; }

        EnumApplication AppName { get; set; }

        EnumPlatform AppPlatform { get; set; }

        EnumBrand AppBrand {get; set;}
        
        bool IsAlphaBuild { get; set; }

        bool IsLanguageInitialized { get; set; }

        EnumLanguage Language { get; set; }

        /// <summary>
        /// Each ear has its own acoustic address as a byte and its own RF address as a string.
        /// </summary>
        byte AcousticAddressLeft { get; set; }

        byte AcousticAddressRight { get; set; }

        string RfAddressLeft { get; set; }

        string RfAddressRight { get; set; }

        #region Binaural Paring Flags
        bool IsBinuaralPairing { get; set; }

        /// <summary>
        /// Takes any EnumEarSide value; Left is 0 and therefore the default.
        /// </summary>
        EnumEarSide PairedHiSide { get; set; }
        #endregion

        #region RF Flags
        bool IsHiInRfState { get; set; }

        /// <summary>
        /// ActualHiRfState has a getter only, unlike IsHiInRfState, so callers can read it through
        /// this interface but not assign it.
        /// </summary>
        bool ActualHiRfState { get; }

        bool IsFitBitZoneEnabled { get; set; }
        #endregion

        #region RF Flags
        bool IsAadEnabled { get; set; }

        int LowBatteryInterval { get; set; }

        int PowerOnDelay { get; set; }

        EnumRateTheAppState RateTheAppState { get; set; }

        int AppLaunchCount { get; set; }

        bool IsReceiverMuted { get; set; }

        bool IsMicMuted { get; set; }

        int CurrentProgram { get; set; }
        #endregion

        #region Flags To Be Set within Pairing
        PairingType PairingType { get; set; }

        double AcousticGain { get; set; }

        /// <summary>
        /// IsAcousticPairingDone, IsRfPairingDone and IsProgramSetUpDone are separate bools, so
        /// each pairing step is recorded on its own.
        /// </summary>
        bool IsAcousticPairingDone { get; set; }

        bool IsRfPairingDone { get; set; }

        bool IsProgramSetUpDone { get; set; }
        #endregion

        #region Patient Info Storing
        bool IsAlert { get; set; }

        bool IsLock { get; set; }

        string MessageTitle { get; set; }

        string MessageText { get; set; }
        #endregion

        bool IsTrackingEnabled { get; set; }
    }
}
