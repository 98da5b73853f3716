/*
 * Runs RadioService against the shared test server in ApiFixture and checks search, paging,
 * category lists, station and tag lookups, and stream URLs. It also checks that failures come back
 * as error codes in the result. The expected titles, counts and order all come from the fixed data
 * that the fixture serves. Most tests use a service built on a default ApiProvider. The last test
 * builds its own providers, one pointed at a failing path and one at a closed port.
 */
using Foundation.Core.Services;
using Xunit;

namespace Foundation.Core.Tests.Api;

/// <summary>
/// Tests in the "Api" collection share one ApiFixture, and xUnit runs them one after another
/// instead of in parallel.
/// </summary>
[Collection("Api")]
public class RadioServiceTests(ApiFixture fixture)
{
    private readonly RadioService _service = new(new ApiProvider());

    /// <summary>
    /// Turns a result into its list of titles, so one assertion can check both the content and the
    /// order. It reads Value, so it only works on a successful result.
    /// </summary>
    private static string[] Titles(Foundation.Common.Result<Foundation.RadioApi.CommonResponse> result) =>
        result.Value.Content.Select(item => item.Title).ToArray();

    [Fact]
    public async Task SearchFindsStationsByNameAndPages()
    {
        Assert.Equal(["BBC Radio 1", "BBC Radio 4"], Titles(await _service.SearchAsync("bbc")));
        // With no page argument, the first page holds six popular stations.
        Assert.Equal(6, (await _service.GetPopularRadios()).Value.Content.Count);
        // Page 1 is empty, which shows that all six stations fit on page 0.
        Assert.Empty((await _service.GetPopularRadios(1)).Value.Content);
        Assert.Equal(["FIP", "France Info"], Titles(await _service.GetLocalRadiosAsync("FR")));
    }

    [Fact]
    public async Task CategoryListsAndTheirStations()
    {
        Assert.Equal(4, (await _service.GetCountries()).Value.Content.Count);
        Assert.Equal("mood_chill", (await _service.GetMoodsRadios()).Value.Content[0].Permalink);
        Assert.Equal(2, (await _service.GetMusicGenreRadios()).Value.Content.Count);
        Assert.Single((await _service.GetTopicsRadios()).Value.Content);
        Assert.Equal(["France Info", "BBC Radio 4"], Titles(await _service.GetShowsOnAirrRadios()));
        Assert.Equal(["BBC Radio 4", "Radio Mirchi"], Titles(await _service.GetSpecialSelectionRadios()));
        Assert.Equal(["FIP", "BBC Radio 1"], Titles(await _service.GetSpotlightRadios()));
    }

    [Fact]
    public async Task StationAndTagRadios()
    {
        Assert.Equal(["FIP", "Jazz24"], Titles(await _service.GetStationRadios("music_jazz")));
        Assert.Equal(["BBC Radio 1", "BBC Radio 4"], Titles(await _service.GetStationRadios("GB")));
        Assert.Equal(["France Info", "BBC Radio 4"], Titles(await _service.GetTagRadios("news")));
        // An unknown station key returns a failed result with Error.Code 404 instead of throwing.
        Assert.Equal(404, (await _service.GetStationRadios("nothing")).Error.Code);
    }

    [Fact]
    public async Task StreamUrlOfAStation()
    {
        Assert.Equal("http://streams.example/fip-hq.mp3", (await _service.GetStreamUrl("fip")).Value);
        Assert.Equal(404, (await _service.GetStreamUrl("nothing")).Error.Code);
    }

    [Fact]
    public async Task AFailedTokenCallGivesFailedResults()
    {
        // The "/down/" path on the fixture server makes the token call answer 404, and that status
        // becomes the search result's error code.
        var refused = new RadioService(new ApiProvider(new AppSettings { RadioApiUrl = fixture.Server.BaseUrl + "/down/" }));
        string closedUrl;
        // The server is disposed as soon as its address is read, so closedUrl points at a port
        // where nothing listens.
        using (var closed = new Foundation.Simulators.VersionCheck.LoopbackHttpServer(_ => Task.CompletedTask))
        {
            closedUrl = closed.BaseUrl;
        }

        var unreachable = new RadioService(new ApiProvider(new AppSettings { RadioApiUrl = closedUrl }));

        Assert.Equal(404, (await refused.SearchAsync("bbc")).Error.Code);
        // A connection that cannot be made at all gives error code 0, which tells it apart from an
        // HTTP status.
        Assert.Equal(0, (await unreachable.GetStreamUrl("fip")).Error.Code);
    }
}
