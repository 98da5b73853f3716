/*
 * Holds the brand, language, app type, app version, password and server URL for a version check as
 * settable strings, which start null because the constructor sets nothing.
 */
namespace Foundation.Core.BusinessLayer.Manager.VersionCheck
{
    // ReSharper disable InconsistentNaming
    public class VersionCheckInfo
    {
        public string AppBrand { get; set; }
        public string AppLanguage { get; set; }
        public string AppType { get; set; }
        public string AppVersion { get;  set; }
        public string Password { get; set; }
        public string ServerUrl { get; set; }

        public VersionCheckInfo()
        {

        }
    }
}
