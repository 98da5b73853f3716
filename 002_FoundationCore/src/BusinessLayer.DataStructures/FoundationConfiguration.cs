using System.Runtime.CompilerServices;
using Foundation.Core.BusinessLayer.Configuration;
using SQLite;

namespace Foundation.Core.BusinessLayer.DataStructures
{   /// <summary>
    /// Foundation configuration.
    /// </summary>
    [Table(nameof(FoundationConfiguration))]
    public class FoundationConfiguration
    {

        /// <summary>
        /// SQLite assigns the key on insert. A new instance has Id 0 until it has been inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        /// <summary>
        /// Held as text. Ordering versions needs parsing, because string order puts "10.0" before
        /// "9.0".
        /// </summary>
        public string AppVersion{ get; set; }

        /// <summary>
        /// Text like AppVersion, with the same caveat about comparing values as strings.
        /// </summary>
        public string DatabaseVersion{ get; set; }

        /// <summary>
        /// SQLite-net stores enum columns as their integer values. Renumbering an enum member
        /// changes how existing rows are read back.
        /// </summary>
        public EnumApplication AppName { get; set; }

        public EnumPlatform AppPlatform { get; set; }

        public EnumAppMode AppMode { get; set; }

        public EnumBrand AppBrand { get; set; }

        /// <summary>
        /// Gets or sets the is alpha build.
        /// </summary>
        public bool IsAlphaBuild { get; set; }

		/// <summary>
		/// Gets or sets the is language initialized.
		/// </summary>
		public bool IsLanguageInitialized { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public EnumLanguage Language { get; set; }

        /// <summary>
        /// A byte column, so the address is limited to 0–255.
        /// </summary>
        public byte AcousticAddressLeft { get; set; }

        public byte AcousticAddressRight { get; set; }

        /// <summary>
        /// The RF address is kept as text, while the acoustic address is numeric. The two are not
        /// interchangeable.
        /// </summary>
        public string RfAddressLeft { get; set; }

        public string RfAddressRight { get; set; }

        /// <summary>
        /// Read together with PairedHiSide, which names the side when the pairing is not binaural.
        /// </summary>
        public bool IsBinuaralPairing { get; set; }

		public EnumEarSide PairedHiSide { get; set; }

		/// <summary>
		/// Gets or sets the is hi in rf state.
		/// </summary>
		public bool IsHiInRfState { get; set; }

		/// <summary>
		/// Gets or sets the is fit bit zone enabled.
		/// </summary>
		public bool IsFitBitZoneEnabled { get; set; }

        /// <summary>
        /// Gets or sets the is aad enabled.
        /// </summary>
        public bool IsAadEnabled { get; set; }

		/// <summary>
		/// Gets or sets the low battery interval.
		/// </summary>
		public int LowBatteryInterval { get; set; }

		/// <summary>
		/// Gets or sets the power on delay.
		/// </summary>
		public int PowerOnDelay { get; set; }

        /// <summary>
        /// Gets or sets the state of the rate the app.
        /// </summary>
        public EnumRateTheAppState RateTheAppState { get; set; }

        /// <summary>
        /// Gets or sets the app launch count.
        /// </summary>
        public int AppLaunchCount { get; set; }

        /// <summary>
        /// Gets or sets the is receiver muted.
        /// </summary>
        public bool IsReceiverMuted { get; set; }

        /// <summary>
        /// Gets or sets the is microphone muted.
        /// </summary>
        public bool IsMicMuted { get; set; }

        /// <summary>
        /// Gets or sets the current program.
        /// </summary>
        public int CurrentProgram { get; set; }
        
        /// <summary>
        /// Gets or sets the current pairing mode
        /// </summary>
        public PairingType PairingType { get; set; }

        /// <summary>
        /// Gets the acoustic gain.
        /// </summary>
        public double AcousticGain
        {
            // An auto-property with no validation, so any double, including NaN, is stored.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is acoustic pairing done.
        /// </summary>
        public bool IsAcousticPairingDone
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is rf pairing done.
        /// </summary>
        public bool IsRfPairingDone
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is program set up done.
        /// </summary>
        public bool IsProgramSetUpDone
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the alert info.
        /// </summary>
        public bool IsAlert { get; set; }

        /// <summary>
        /// Gets or sets the lock info.
        /// </summary>
        public bool IsLock { get; set; }

        /// <summary>
        /// Gets or sets the message title.
        /// </summary>
        public string MessageTitle { get; set; }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        public string MessageText { get; set; }

        /// <summary>
        /// Gets or sets the performance level.
        /// </summary>
        public EnumPerformanceLevel PerformanceLevel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether tracking is enabled.
        /// </summary>
        public bool IsTrackingEnabled { get; set; }
    }
}
