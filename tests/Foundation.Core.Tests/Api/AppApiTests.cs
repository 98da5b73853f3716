/*
 * Runs the app's API clients end to end against the loopback server that ApiFixture starts and
 * points the settings at. All classes in the "Api" collection share that fixture, so the server's
 * in-memory state and the global Settings.Default carry over between tests. Tests therefore use
 * fresh keys or restore settings so that their order does not matter.
 */
using Foundation.Api.MicrosoftStore;
using Foundation.AppApi;
using Foundation.Core.Services;
using Xunit;

namespace Foundation.Core.Tests.Api;

[Collection("Api")]
public class AppApiTests(ApiFixture fixture)
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own provider.
    /// </summary>
    private readonly ApiProvider _provider = new();

    [Fact]
    public async Task OffersAnswerForTheWebStore()
    {
        var result = await new NotificationService(_provider).GetNotificationsFor(StoreType.WebStore);

        Assert.True(result.IsSuccess);
        Assert.Equal(NotificationStatus.NotAvailable, result.Value.Status);
    }

    [Fact]
    public async Task MicrosoftStoreCollectionIsEmptyUnlessTheTestSetsOne()
    {
        var services = new MicrosoftServices();
        Assert.False(string.IsNullOrEmpty((await services.GetToken()).Value));
        Assert.Empty((await services.GetCollectionAsync("store-user-1")).Value.Items);

        // A second user id is used so that store-user-1, which is asserted empty here and in the
        // failure test, never gains a collection on the shared server.
        fixture.Server.Store.SetCollection("store-user-2", new StoreCollectionItem("9NBLGGH4NNS1", "Application", "Active"));

        Assert.Equal("9NBLGGH4NNS1", Assert.Single((await services.GetCollectionAsync("store-user-2")).Value.Items).ProductId);
    }

    [Fact]
    public async Task MicrosoftStoreFailureCarriesTheStatus()
    {
        var urls = Settings.Default.AppSettings;
        // Settings are global, so the finally block must restore this URL, or later tests in the
        // collection would also reach the unrouted path.
        urls.MicrosoftStoreUrl = fixture.Server.BaseUrl + "/down/";
        try
        {
            var result = await new MicrosoftServices().GetCollectionAsync("store-user-1");

            Assert.Equal(404, result.Error.Code);
        }
        finally
        {
            urls.MicrosoftStoreUrl = fixture.Server.BaseUrl;
        }
    }

    [Fact]
    public async Task PriceList()
    {
        var products = (await _provider.GetGDApi().GetProductsAsync("US")).Content;

        Assert.Equal("Boom 3D", Assert.Single(products.Products).ProductTitle);
        Assert.Equal(7, Assert.Single(products.Subscriptions).TrialDays);
    }

    [Fact]
    public async Task UpdateIsOfferedToOlderVersionsOnly()
    {
        var api = _provider.GetUpdateApi();

        // The server compares the asked version with its one stored update: 1.3.2 is below 1.4.2
        // and gets the stored entry, while 1.4.2 is not greater than itself and gets a reply with
        // no update.
        var older = (await api.CheckUpdateAsync(new UpdateArgs("1.3.2", "device-1"))).Content;
        var latest = (await api.CheckUpdateAsync(new UpdateArgs("1.4.2", "device-1"))).Content;
        var reseller = await api.CheckLicenseUpdateAsync(new UpdateArgs("1.3.2", "device-1"));

        Assert.True(older.IsUpdateAvailable);
        Assert.Equal("1.4.2", older.Version);
        Assert.False(latest.IsUpdateAvailable);
        Assert.False(reseller.IsSuccessStatusCode);
    }

    [Fact]
    public async Task RemoteConfigOfACountryOverTheDefault()
    {
        var api = _provider.GetRemoteConfigApi();

        // The server starts from the "default" object, lays the country's own keys over it and
        // sets "country" to the asked code, which is where india.Country comes from.
        var india = (await api.GetRemoteProperties("IN")).Content;
        var us = (await api.GetRemoteProperties("US")).Content;

        Assert.Equal(("IN", false, 180), (india.Country, india.IsNetflixButtonShown, india.AnalyticsUpdateInterval));
        Assert.Equal((true, 60, 20), (us.IsNetflixButtonShown, us.AnalyticsUpdateInterval, us.LocateDeviceOnResumeRetryCount));
    }

    [Fact]
    public async Task TrackingRecordsLaunchesAndInstalls()
    {
        var api = _provider.GetTrackingApi();
        // A fresh device id keeps records left on the shared server by earlier runs from changing
        // the first answers.
        var device = Guid.NewGuid().ToString("N");

        Assert.Equal(1, (await api.TrackLaunchAsync(new TrackLaunchArgs(device, "1.3.2"))).Content.Status);
        Assert.Equal(TrackInstallStatusCode.Success, (await api.TrackInstallAsync(new TrackInstallArgs(device, "c-1", "1.3.2"))).Content.StatusCode);
        Assert.Equal(TrackInstallStatusCode.AlreadyUpdated, (await api.TrackInstallAsync(new TrackInstallArgs(device, "c-1", "1.3.2"))).Content.StatusCode);
        Assert.Equal(TrackInstallStatusCode.UpdatedVersion, (await api.TrackInstallAsync(new TrackInstallArgs(device, "c-1", "1.4.2"))).Content.StatusCode);
        Assert.Equal(TrackInstallStatusCode.MissingParameter, (await api.TrackInstallAsync(new TrackInstallArgs("", "c-1", "1.4.2"))).Content.StatusCode);
    }
}
