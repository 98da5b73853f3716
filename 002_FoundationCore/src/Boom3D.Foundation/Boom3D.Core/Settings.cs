/*
 * Holds every persisted application setting in one object. Top-level flags and values are read
 * through PropertyStore's Get and written through Set, and grouped settings live in child objects.
 * A static constructor sets process-wide Json.NET defaults and loads the shared instance from
 * Boom.json in the settings directory. Save writes the whole object back with its top-level keys
 * sorted, and Dispose calls Save.
 */
using Foundation.Common;
using Foundation.Core.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Foundation.Core
{ 
	public class Settings : PropertyStore, IDisposable
	{
		/// <summary>
		/// The static initializer runs before the static constructor body, so Default is already
		/// resolved when Load is called on it.
		/// </summary>
		[JsonIgnore]
		public static Settings Default { get; private set; } = ServiceProvider.Get<Settings>();

		/// <summary>
		/// Each group starts as a new instance, so it is non-null even when no file exists or Load
		/// fails.
		/// </summary>
		public AppSettings AppSettings { get; private set; } = new();
		public UserInfoSettings UserInfo { get; private set; } = new();
		public VisualSettings UI { get; private set; } = new();
		public PlayerDataSettings PlayerData { get; private set; } = new();
		public PlayerSettings Player { get; private set; } = new();
		public RadioSettings Radio { get; private set; } = new();
		public PlaylistSettings Playlist { get; private set; } = new();
		public EffectSettings Effects { get; private set; } = new();
		public OfferProperties Offer { get; private set; } = new();
		public EqualizerSettings Equalizer { get; private set; } = new();
		public OnboardingSettings Onboarding { get; private set; } = new();
		public MicrosoftStoreSettings MicrosoftStore { get; set; } = new();
		public WMIProperties WMIProperties { get; set; } = new();
		public AudioProfileSettings AudioProfile { get; private set; } = new();

		// Global settings
		public bool IsBoomAudioOn
		{
			// Each getter passes Get the value this setting falls back to; here it is false, while
			// most other flags pass true.
			get => Get(false);
			set => Set(value);
		}
		public bool IsRunOnStartupEnabled
		{
			get => Get(true);
			set => Set(value);
		}

		public bool IsAudioFeedbackOn
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsVisualFeedbackOn
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsCloseToTrayEnabled
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsOutputDeviceAutoSwitchOn
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsDeviceConnectionNotificationEnabled
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsAutomaticUpdateEnabled
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsHotkeyEnabled
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsMiniMode
		{
			get => Get(false);
			set => Set(value);
		}
		public bool IsFirstRun
		{
			get => Get(true);
			set => Set(value);
		}
		public string DeviceID
		{
			get => Get("");
			set => Set(value);
		}
		/// <summary>
		/// This property is used by debug vendor app that will pass what is expected by user interface. Actual vendor will have this property as constant.
		/// </summary>
		public string Vendor
		{
			get => Get("Default");
			set => Set(value);
		}
		public float SystemVolume
		{
			get => Get(50f);
			set => Set(value);
		}
		public int OutputDevicesSelectedIndex
		{
			get => Get(-1);
			set => Set(value);
		}
		public int OutputDeviceTypeIndex
		{
			get => Get(1);
			set => Set(value);
		}
		public bool IsPermissionGranted
		{
			get => Get(false);
			set => Set(value);
		}
		public int DriverInstallAttempt
		{
			get => Get(0);
			set => Set(value);
		}
		public bool AllowDriverUpdate
		{
			get => Get(true);
			set => Set(value);
		}
		public bool IsDriverUpdateRestartPending
		{
			get => Get(false);
			set => Set(value);
		}
		public bool IsAutomaticEQEnabled
		{
			get => Get(false);
			set => Set(value);
		}

		public bool IsAppsVolumeControllerOn
		{
			get => Get(true);
			set => Set(value);
		}

		/// <summary>
		/// Sets the timeSpan to update the analytics details.
		/// </summary>
		public int AnalyticsUpdateInterval
		{
			get => Get(180);
			set =>  Set(value);
		}
		/// <summary>
		/// Sets the retry count to connect (check if locate).
		/// </summary>
		public int LocateDeviceOnResumeRetryCount
		{
			get => Get(20);
			set => Set(value);
		}
		public bool IsNetflixButtonShown
		{
			get => Get(true);
			set => Set(value);
		}
		
		static Settings()
		{
			// Assigning JsonConvert.DefaultSettings changes every default serializer in the
			// process, including JObject.FromObject in Save. Output is indented, null values are
			// omitted and enums are written as their names.
			JsonConvert.DefaultSettings = () =>
			{
				var settings = new JsonSerializerSettings();
				settings.Formatting = Formatting.Indented;
				settings.NullValueHandling = NullValueHandling.Ignore;
				settings.Converters = new JsonConverter[] { new StringEnumConverter() };
				return settings;
			};
		
			// Loading happens at type initialization, so the first use of Settings reads the file.
			// A missing or unreadable file leaves the defaults in place.
			Default.Load();
		}
		
		private static string GetPath() => Path.Combine(ServiceProvider.SettingsDir, "Boom.json");
		
		public bool Load()
		{
			try
			{
				// Populates this existing instance rather than creating a new one. Any exception,
				// such as a missing file or invalid JSON, is swallowed and reported only as false.
				JsonConvert.PopulateObject(File.ReadAllText(GetPath()), this);
		
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		
		public bool Save()
		{
			try
			{
				// Serializes to a JObject and rebuilds it with properties ordered by name, so the
				// top-level keys of Boom.json are alphabetical; nested objects keep their own
				// order.
				JObject jObj = new JObject(JObject.FromObject(this).Properties().OrderBy(J => J.Name).Cast<object>().ToArray());

				// Creates the settings directory if it is absent before writing; failures here
				// also return false.
				Directory.CreateDirectory(ServiceProvider.SettingsDir);
				File.WriteAllText(GetPath(), jObj.ToString());
		
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Dispose()
		{
			// Disposing saves the current values; the bool result of Save is discarded.
			Save();
		}
	}
}
