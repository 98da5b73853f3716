/*
 * Holds the application settings as two cached records, a regular one and a demo one, which are
 * created or loaded when the manager is constructed and written back to their repositories
 * whenever a property is set. Getters only read the cached records and never go back to storage.
 * The regular record's AppMode decides the routing: a fixed group of device-state properties
 * switch to the demo record and demo repository in DemoMode, while all other properties always use
 * the regular record. Managers such as ConfigFileManager and ProgramManager also read AppMode on
 * each call to pick their own repositories.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.DataAccessLayer;

namespace Foundation.Core.BusinessLayer.DBManager
{
    public class FoundationConfigurationManager : IFoundationConfigurationManager
    {
        #region Constructor

        /// <summary>
        /// Concrete demo repository, used both to seed the demo record at load time and to persist
        /// changes made through demo-aware properties.
        /// </summary>
        private readonly FoundationConfigurationDemoRepository _foundationConfigurationDemoRepository;
        private readonly IFoundationConfigurationRepository _foundationConfigurationRepository;

        /// <summary>
        /// Cached regular record that every property reads. Each setter saves the whole object back
        /// with the flag false. DefaultConfiguration assigns it first as a side effect, and it is
        /// replaced by the stored copy when the seed save returns 0.
        /// </summary>
        private DataStructures.FoundationConfiguration _configuration;
        /// <summary>
        /// Cached demo record, assigned only when the demo seed save returns 0; only the demo-aware
        /// properties read or write it.
        /// </summary>
        private DataStructures.FoundationConfiguration _configurationDemo;

        public FoundationConfigurationManager(IFoundationConfigurationRepository foundationConfigurationRepository, FoundationConfigurationDemoRepository foundationConfigurationDemoRepository)
        {
            _foundationConfigurationRepository = foundationConfigurationRepository;
            _foundationConfigurationDemoRepository = foundationConfigurationDemoRepository;
            // Loading runs inside the constructor, so both caches are filled before any property
            // is used, and any exception from the repositories propagates out of construction.
            LoadAppConfiguration();
        }

        #endregion Constructor

        #region Public Property

        /// <summary>
        /// Regular-only property: it reads and writes _configuration whatever the mode, and each
        /// assignment triggers a full SaveConfiguration, so setting several properties in a row
        /// writes the record several times. The default is an empty string, and the demo default of
        /// 1.0 is never returned here.
        /// </summary>
        public string AppVersion
        {
            get { return _configuration.AppVersion; }
            set
            {
                _configuration.AppVersion = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Also regular-only with an empty default, even in DemoMode, where the demo record holds
        /// 1.0.
        /// </summary>
        public string DatabaseVersion
        {
            get { return _configuration.DatabaseVersion; }
            set
            {
                _configuration.DatabaseVersion = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Regular-only; both default records set RcApps_Rrc.
        /// </summary>
        public EnumApplication AppName
        {
            get { return _configuration.AppName; }
            set
            {
                _configuration.AppName = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Defaults to Android and, like AppName, is stored only in the regular record.
        /// </summary>
        public EnumPlatform AppPlatform
        {
            get { return _configuration.AppPlatform; }
            set
            {
                _configuration.AppPlatform = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// AppMode lives only in the regular record; the demo record's own AppMode field is never
        /// consulted by this class. Setting it saves at once, so the next access to any demo-aware
        /// property switches storage. The regular defaults start in DemoMode.
        /// </summary>
        public EnumAppMode AppMode
        {
            get { return _configuration.AppMode; }
            set
            {
                _configuration.AppMode = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Regular-only; both default records set Brivivia.
        /// </summary>
        public EnumBrand AppBrand
        {
            get { return _configuration.AppBrand; }
            set
            {
                _configuration.AppBrand = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Neither default initializer assigns IsAlphaBuild, so its first value comes from the
        /// FoundationConfiguration type itself or from the stored record.
        /// </summary>
        public bool IsAlphaBuild
        {
            get { return _configuration.IsAlphaBuild; }
            set
            {
                _configuration.IsAlphaBuild = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Starts false in both default records and is kept only in the regular record.
        /// </summary>
        public bool IsLanguageInitialized
        {
            get { return _configuration.IsLanguageInitialized; }
            set
            {
                _configuration.IsLanguageInitialized = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Regular-only with English as the default.
        /// </summary>
        public EnumLanguage Language
        {
            get { return _configuration.Language; }
            set
            {
                _configuration.Language = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Both acoustic addresses default to 0x00 and are shared across modes.
        /// </summary>
        public byte AcousticAddressLeft
        {
            get { return _configuration.AcousticAddressLeft; }
            set
            {
                _configuration.AcousticAddressLeft = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        public byte AcousticAddressRight
        {
            get { return _configuration.AcousticAddressRight; }
            set
            {
                _configuration.AcousticAddressRight = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// RF addresses default to empty strings and are the same in both modes, because only the
        /// regular record is used.
        /// </summary>
        public string RfAddressLeft
        {
            get { return _configuration.RfAddressLeft; }
            set
            {
                _configuration.RfAddressLeft = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        public string RfAddressRight
        {
            get { return _configuration.RfAddressRight; }
            set
            {
                _configuration.RfAddressRight = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Demo-aware property: in DemoMode, both get and set use the demo record and save through
        /// the demo repository, leaving the regular record untouched. A value set in one mode
        /// therefore reappears only when that mode is active again. It defaults to false in both
        /// records.
        /// </summary>
        public bool IsBinuaralPairing
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.IsBinuaralPairing;
                }
                return _configuration.IsBinuaralPairing;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.IsBinuaralPairing = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.IsBinuaralPairing = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Regular-only, defaulting to None, unlike the demo-aware IsBinuaralPairing above.
        /// </summary>
        public EnumEarSide PairedHiSide
        {
            get { return _configuration.PairedHiSide; }
            set
            {
                _configuration.PairedHiSide = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Demo-aware in the same way as IsBinuaralPairing; it defaults to true in both records.
        /// </summary>
        public bool IsHiInRfState
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.IsHiInRfState;
                }
                return _configuration.IsHiInRfState;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.IsHiInRfState = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.IsHiInRfState = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Read-only view of the regular record's IsHiInRfState that ignores DemoMode, so in demo
        /// mode it can differ from IsHiInRfState, which then returns the demo value.
        /// </summary>
        public bool ActualHiRfState
        {
            get
            {
                return _configuration.IsHiInRfState;
            }
        }

        /// <summary>
        /// Demo-aware flag, enabled by default in both records.
        /// </summary>
        public bool IsFitBitZoneEnabled
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.IsFitBitZoneEnabled;
                }
                return _configuration.IsFitBitZoneEnabled;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.IsFitBitZoneEnabled = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.IsFitBitZoneEnabled = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Demo-aware flag, true by default in both records.
        /// </summary>
        public bool IsAadEnabled
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.IsAadEnabled;
                }
                return _configuration.IsAadEnabled;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.IsAadEnabled = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.IsAadEnabled = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Demo-aware integer with a default of 3 in both records; the value is stored as given,
        /// without any range check.
        /// </summary>
        public int LowBatteryInterval
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.LowBatteryInterval;
                }
                return _configuration.LowBatteryInterval;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.LowBatteryInterval = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.LowBatteryInterval = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }

            }
        }

        /// <summary>
        /// Demo-aware integer with a default of 1, stored unchanged per mode.
        /// </summary>
        public int PowerOnDelay
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.PowerOnDelay;
                }
                return _configuration.PowerOnDelay;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.PowerOnDelay = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.PowerOnDelay = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Regular-only, starting at NotRated, so the state carries over when the mode changes.
        /// </summary>
        public EnumRateTheAppState RateTheAppState
        {
            get { return _configuration.RateTheAppState; }
            set
            {
                _configuration.RateTheAppState = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// An increment such as AppLaunchCount++ performs one get and one set, so each increment
        /// saves the whole regular record once; the default is 0.
        /// </summary>
        public int AppLaunchCount
        {
            get { return _configuration.AppLaunchCount; }
            set
            {
                _configuration.AppLaunchCount = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Demo-aware mute flag, false by default; IsMicMuted below follows the same routing.
        /// </summary>
        public bool IsReceiverMuted
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.IsReceiverMuted;
                }
                return _configuration.IsReceiverMuted;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.IsReceiverMuted = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.IsReceiverMuted = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        public bool IsMicMuted
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.IsMicMuted;
                }
                return _configuration.IsMicMuted;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.IsMicMuted = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.IsMicMuted = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Demo-aware program index, 0 by default, kept separately per mode so that selecting a
        /// program in demo mode leaves the regular value alone.
        /// </summary>
        public int CurrentProgram
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.CurrentProgram;
                }
                return _configuration.CurrentProgram;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.CurrentProgram = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.CurrentProgram = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Regular-only; both default records use ManualAcousticPairing.
        /// </summary>
        public PairingType PairingType
        {
            get { return _configuration.PairingType; }
            set
            {
                _configuration.PairingType = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Demo-aware double; both defaults assign the float literal 2.0f, which widens exactly to
        /// 2.0.
        /// </summary>
        public double AcousticGain
        {
            get
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    return _configurationDemo.AcousticGain;
                }
                return _configuration.AcousticGain;
            }
            set
            {
                if (_configuration.AppMode == EnumAppMode.DemoMode)
                {
                    _configurationDemo.AcousticGain = value;
                    _foundationConfigurationDemoRepository.SaveConfiguration(_configurationDemo, false);
                }
                else
                {
                    _configuration.AcousticGain = value;
                    _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
                }
            }
        }

        /// <summary>
        /// Regular-only with a default of false. The demo default record sets this to true, but
        /// that demo value is never read, because this property ignores DemoMode.
        /// </summary>
        public bool IsAcousticPairingDone
        {
            get { return _configuration.IsAcousticPairingDone; }
            set
            {
                _configuration.IsAcousticPairingDone = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Regular-only, false in both default records.
        /// </summary>
        public bool IsRfPairingDone
        {
            get { return _configuration.IsRfPairingDone; }
            set
            {
                _configuration.IsRfPairingDone = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Regular-only; neither default initializer assigns it, so its first value comes from the
        /// type or from storage.
        /// </summary>
        public bool IsProgramSetUpDone
        {
            get { return _configuration.IsProgramSetUpDone; }
            set
            {
                _configuration.IsProgramSetUpDone = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// IsAlert, IsLock, MessageTitle and MessageText are all regular-only, defaulting to false,
        /// false, Version Check and Application is Locked.
        /// </summary>
        public bool IsAlert
        {
            get { return _configuration.IsAlert; }
            set
            {
                _configuration.IsAlert = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        public bool IsLock
        {
            get { return _configuration.IsLock; }
            set
            {
                _configuration.IsLock = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        public string MessageTitle
        {
            get { return _configuration.MessageTitle; }
            set
            {
                _configuration.MessageTitle = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        public string MessageText
        {
            get { return _configuration.MessageText; }
            set
            {
                _configuration.MessageText = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        /// <summary>
        /// Regular-only, true by default.
        /// </summary>
        public bool IsTrackingEnabled
        {
            get { return _configuration.IsTrackingEnabled; }
            set
            {
                _configuration.IsTrackingEnabled = value;
                _foundationConfigurationRepository.SaveConfiguration(_configuration, false);
            }
        }

        #endregion Public Property

        #region Private Methods

        /// <summary>
        /// Seeds both stores and then fills the caches; it must run before any property access,
        /// which the constructor guarantees.
        /// </summary>
        void LoadAppConfiguration()
        {
            // The regular seed is the only save that passes true; every other save in this class
            // passes false. Only a result of 0 leads to reading record id 0 back; on any other
            // result, _configuration keeps the object DefaultConfiguration just built.
            if (_foundationConfigurationRepository.SaveConfiguration(DefaultConfiguration(), true) == 0)
            {
                _configuration = _foundationConfigurationRepository.GetConfiguration(0);
            }

            // If this result is not 0, _configurationDemo is never assigned, while the demo-aware
            // properties still read it in DemoMode.
            if (_foundationConfigurationDemoRepository.SaveConfiguration(DefaultDemoConfiguration(), false) == 0)
            {
                _configurationDemo = _foundationConfigurationDemoRepository.GetConfiguration(0);
            }
        }

        //Use this method to create Default Configuration item
        DataStructures.FoundationConfiguration DefaultConfiguration()
        {
            // Builds the regular defaults and also stores them in _configuration before returning
            // them, so the cache holds these values even when the read-back is skipped.
            _configuration = new DataStructures.FoundationConfiguration
            {
                Id = 0,
                AppVersion = string.Empty,
                DatabaseVersion = string.Empty,
                AppName = EnumApplication.RcApps_Rrc,
                AppPlatform = EnumPlatform.Android,
                AppMode = EnumAppMode.DemoMode,
                AppBrand = EnumBrand.Brivivia,
                IsLanguageInitialized = false,
                Language = EnumLanguage.English,
                AcousticAddressLeft = 0x00,
                AcousticAddressRight = 0x00,
                RfAddressLeft = string.Empty,
                RfAddressRight = string.Empty,
                IsBinuaralPairing = false,
                PairedHiSide = EnumEarSide.None,
                IsHiInRfState = true,
                IsFitBitZoneEnabled = true,
                IsAadEnabled = true,
                LowBatteryInterval = 3,
                PowerOnDelay = 1,
                RateTheAppState = EnumRateTheAppState.NotRated,
                AppLaunchCount = 0,
                IsReceiverMuted = false,
                IsMicMuted = false,
                CurrentProgram = 0,
                PairingType = PairingType.ManualAcousticPairing,
                AcousticGain = 2.0f, //Default value
                IsAcousticPairingDone = false,
                IsRfPairingDone = false,
                IsAlert = false,
                IsLock = false,
                IsTrackingEnabled = true,
                MessageTitle = "Version Check",
                MessageText = "Application is Locked."
            };

            return _configuration;
        }

        // Use this method to create DemoMode Configuration
        DataStructures.FoundationConfiguration DefaultDemoConfiguration()
        {
            // The demo defaults match the regular ones except for AppVersion and DatabaseVersion,
            // which are 1.0, and IsAcousticPairingDone, which is true. Unlike
            // DefaultConfiguration, this returns a new object without touching any field.
            return new DataStructures.FoundationConfiguration
            {
                Id = 0,
                AppVersion = "1.0",
                DatabaseVersion = "1.0",
                AppName = EnumApplication.RcApps_Rrc,
                AppPlatform = EnumPlatform.Android,
                AppMode = EnumAppMode.DemoMode,
                AppBrand = EnumBrand.Brivivia,
                IsLanguageInitialized = false,
                Language = EnumLanguage.English,
                AcousticAddressLeft = 0x00,
                AcousticAddressRight = 0x00,
                RfAddressLeft = string.Empty,
                RfAddressRight = string.Empty,
                IsBinuaralPairing = false,
                PairedHiSide = EnumEarSide.None,
                IsHiInRfState = true,
                IsFitBitZoneEnabled = true,
                IsAadEnabled = true,
                LowBatteryInterval = 3,
                PowerOnDelay = 1,
                RateTheAppState = EnumRateTheAppState.NotRated,
                AppLaunchCount = 0,
                IsReceiverMuted = false,
                IsMicMuted = false,
                CurrentProgram = 0,
                PairingType = PairingType.ManualAcousticPairing,
                AcousticGain = 2.0f, //Default value
                IsAcousticPairingDone = true,
                IsRfPairingDone = false,
                IsAlert = false,
                IsLock = false,
                IsTrackingEnabled = true,
                MessageTitle = "Version Check",
                MessageText = "Application is Locked."
            };
        }

        #endregion Private Methods
    }
}
