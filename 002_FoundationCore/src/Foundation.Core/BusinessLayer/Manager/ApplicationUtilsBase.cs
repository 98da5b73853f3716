/*
 * Supplies app-wide descriptive values. Platform subclasses provide the OS, device, version and
 * App Center key strings, while this base derives the app type, language, brand, backend endpoint
 * and credential from the injected configuration manager. Brand, server address and credential are
 * chosen by switching on configuration enums, so a new enum member needs a case here or it gets
 * the fallback value. Nothing is cached, and every call reads the current configuration.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DBManager;

namespace Foundation.Core.BusinessLayer.Manager
{
    public abstract class ApplicationUtilsBase
    {
        private readonly IFoundationConfigurationManager _configurationManager;
        private readonly ILocalizationManager _localizationManager;

        public abstract string GetOsName();

        public abstract string GetOsVersion();

        public abstract string GetDeviceName();

        public abstract string GetAppMajorMinorPatchVersion();

        public abstract string GetAppVersion();

        public abstract string GetAppCenterKey();


        protected ApplicationUtilsBase(IFoundationConfigurationManager configurationManager,
            ILocalizationManager localizationManager)
        {
            _configurationManager = configurationManager;
            _localizationManager = localizationManager;
        }

        public string GetAppType()
        {
            // The enum member name is returned as text, so renaming a member changes the reported
            // app type.
            return _configurationManager.AppName.ToString();
        }

        public string GetAppLanguage()
        {
            // The localization manager turns the configured language value into a code; this class
            // does no mapping of its own.
            return _localizationManager.GetLanguageCode(_configurationManager.Language);
        }

        public string GetAppBrand()
        {
            // Several brand members share one returned name, such as a brand and its Mf variant.
            // Any member without a case yields "Unknown".
            switch (_configurationManager.AppBrand)
            {
                case EnumBrand.Brivivia:
                case EnumBrand.BriviviaMf:
                    return "Brivivia";
                case EnumBrand.BelroTo:
                    return "BelroTo";
                case EnumBrand.Torronix:
                case EnumBrand.TorronixMf:
                    return "Torronix";
                case EnumBrand.SyleVo:
                case EnumBrand.MiracleMf:
                    return "SyleVo";
                case EnumBrand.SiemensVibe:
                    return "Vibe";
                default:
                    return "Unknown";
            }
        }

        public string GetServerUrl(string version = null)
        {
            // The endpoint depends on the app and, for three of the apps, also on the version
            // argument. Within an app, a null or unlisted version falls through the inner switch
            // to that app's default. For example, KioskApp with "3.1.2" gets its own entry, while
            // "3.1.3" or null gets the default. RcApps_Rrc ignores the version, KioskOptics shares
            // its default with KioskApp, and an app with no case gets an empty string.
            switch (_configurationManager.AppName)
            {
                case EnumApplication.RcApps_Rrc:
                    return "https://mobileapps.example/redirect/backend/coffee/v02/?";
                case EnumApplication.MfApps_Basic:
                    // Versions must match exactly, so "3.1" does not match "3.1.0".
                    switch (version)
                    {
                        case "3.0.4":
                            return "https://mobileapps.example/redirect/backend/blue/v17/?";
                        case "3.1.0":
                            return "https://mobileapps.example/redirect/backend/blue/v19/?";
                        case "3.2.0":
                            return "https://mobileapps.example/redirect/backend/blue/v24/?";
                        case "3.3.0":
                                return
                                "https://app-version-control.example/api/versioninfo?";
                    }

                    return "https://mobileapps.example/redirect/backend/blue/v08/?";

                case EnumApplication.KioskApp:

                    switch (version)
                    {
                        case "1.0.0":
                            return "https://mobileapps.example/redirect/backend/blue/v10/?";
                        case "3.0.0":
                            return "https://mobileapps.example/redirect/backend/blue/v12/?";
                        case "3.0.1":
                            return "https://mobileapps.example/redirect/backend/blue/v14/?";
                        case "3.1.0":
                            return "https://mobileapps.example/redirect/backend/blue/v16/?";
                        case "3.1.1":
                            return "https://mobileapps.example/redirect/backend/blue/v22/?";
                        case "3.1.2":
                            return "https://mobileapps.example/redirect/backend/blue/v23/?";
                        case "3.2.0":
                            return "https://mobileapps.example/redirect/backend/blue/v21/?";
                    }

                    return "https://mobileapps.example/redirect/backend/blue/v11/?";

                case EnumApplication.KioskOptics:

                    switch (version)
                    {

                        case "2.0.0":
                            return "https://mobileapps.example/redirect/backend/blue/v15/?";
                        case "2.1.0":
                            return "https://mobileapps.example/redirect/backend/blue/v18/?";
                    }

                    return "https://mobileapps.example/redirect/backend/blue/v11/?";

                default:
                    return string.Empty;
            }
        }

        public string GetPassword()
        {
            // Each listed app has its own case. An app with no case gets an empty string, as in
            // GetServerUrl.
            switch (_configurationManager.AppName)
            {
                case EnumApplication.RcApps_Rrc:
                    return "<PASSWORD>";
                case EnumApplication.MfApps_Basic:
                    return "<PASSWORD>";

                case EnumApplication.KioskApp:
                    return "<PASSWORD>";

                case EnumApplication.KioskOptics:
                    return "<PASSWORD>";

                default:
                    return string.Empty;
            }
        }
    }
}
