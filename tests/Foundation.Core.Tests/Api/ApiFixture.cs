using Foundation.Core.Services;
using Foundation.Simulators.ApiServer;
using Xunit;

namespace Foundation.Core.Tests.Api;

/// <summary>
/// Starts the loopback API server and points the app's settings (in a temp settings folder) at it.
/// </summary>
public sealed class ApiFixture : IDisposable
{
    public ApiServer Server { get; } = new();

    public string SettingsDir { get; } = Directory.CreateTempSubdirectory("api-tests").FullName;

    public ApiFixture()
    {
        // Set before Settings.Default is used, so the settings are saved under the temp folder,
        // which Dispose deletes with everything in it.
        ServiceProvider.SettingsDir = SettingsDir;
        var urls = Settings.Default.AppSettings;
        // Every API base URL points at the one loopback server. Tests that change a URL must put
        // it back.
        urls.AccountApiUrl = urls.PricingApiUrl = urls.RadioApiUrl = urls.AppApiUrl = urls.RemoteConfigUrl = Server.BaseUrl;
        urls.MicrosoftLoginUrl = urls.MicrosoftStoreUrl = Server.BaseUrl;
        Settings.Default.DeviceID = "device-1";
    }

    public void Dispose()
    {
        Server.Dispose();
        Directory.Delete(SettingsDir, true);
    }
}

/// <summary>
/// xUnit runs the tests of one collection one after another, sharing this fixture's server and
/// settings.
/// </summary>
[CollectionDefinition("Api")]
public class ApiCollection : ICollectionFixture<ApiFixture>
{
}
