/*
 * Runs the real version check against a VersionCheckServer simulator and checks what the check
 * saves in configuration. The constructor builds the locator through HttpRig, points
 * VersionCheckInfo at the simulator, resolves the manager and sets the app name. Each test then
 * adjusts the app version, language or lock flag and calls CheckAndWaitAsync. That helper is
 * needed because GetAppVersionStatus returns before the answer is saved, so it polls the
 * configuration until the answer appears.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.VersionCheck;
using Foundation.Simulators.VersionCheck;
using Xunit;

namespace Foundation.Core.Tests.Http
{
    [Collection("Http")]
    public class VersionCheckTests : IDisposable
    {
        /// <summary>
        /// Written as the message title before each check, so the poll can tell when the check has
        /// replaced it.
        /// </summary>
        private const string Pending = "pending";
        private readonly VersionCheckServer _server = new();
        private readonly IFoundationConfigurationManager _configuration = HttpRig.NewConfiguration();
        private readonly HttpRig.AppUtils _appUtils;
        private readonly IVersionCheckManager _versionCheck;

        public VersionCheckTests()
        {
            _appUtils = new HttpRig.AppUtils(_configuration);
            var locator = HttpRig.BuildLocator(_configuration, _appUtils, new HttpRig.Connectivity());
            // Set on the registered singleton so the check talks to the simulator instead of any
            // other server.
            locator.Resolve<VersionCheckInfo>().ServerUrl = _server.ServerUrl;
            _versionCheck = locator.Resolve<IVersionCheckManager>();
            _configuration.AppName = EnumApplication.MfApps_Basic;
        }

        public void Dispose() => _server.Dispose();

        /// <summary>GetAppVersionStatus returns before the answer is saved: wait until the message title is written.</summary>
        private async Task CheckAndWaitAsync(int attempts = 400)
        {
            _configuration.MessageTitle = Pending;
            _versionCheck.GetAppVersionStatus();
            // Polls every 50 ms until the title changes or the attempts run out: 400 attempts
            // allow about 20 s, and 20 allow about 1 s.
            for (var i = 0; i < attempts && _configuration.MessageTitle == Pending; i++)
            {
                await Task.Delay(50);
            }
        }

        [Theory]
        [InlineData("2.9.1", EnumLanguage.German, EnumVersionCheckStatus.Locked, "Update erforderlich")]
        [InlineData("3.1.0", EnumLanguage.English, EnumVersionCheckStatus.Alerted, "Update available")]
        [InlineData("3.2.0", EnumLanguage.English, EnumVersionCheckStatus.Clean, "")]
        public async Task ServerAnswerIsSavedAndReadBack(string version, EnumLanguage language, EnumVersionCheckStatus expected, string title)
        {
            // The reported version decides which status the simulator's answer leads to, and the
            // language selects the language of the saved title; a Clean status is expected with an
            // empty title.
            _appUtils.Version = version;
            _configuration.Language = language;

            await CheckAndWaitAsync();

            Assert.Equal(expected, _versionCheck.GetSavedVersionStatus());
            Assert.Equal(title, _configuration.MessageTitle);
        }

        [Fact]
        public async Task FailedCheckKeepsTheSavedStatus()
        {
            // Starts from a saved Locked status; with this app name the check is expected not to
            // save anything, so the status and the Pending title must both survive.
            _configuration.IsLock = true;
            _configuration.AppName = EnumApplication.KioskOptics;

            // Only about one second of polling, since the title is expected never to change.
            await CheckAndWaitAsync(attempts: 20);

            Assert.Equal(EnumVersionCheckStatus.Locked, _versionCheck.GetSavedVersionStatus());
            Assert.Equal(Pending, _configuration.MessageTitle);
        }
    }
}
