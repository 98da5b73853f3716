/*
 * Refit client for radio search, category listings and streams. Each paged call binds its pageNo
 * argument to the {p} placeholder through AliasAs, and most routes fix pageSize at 10. The four
 * radioline_ category routes return RadiolineResponse, the play route returns StreamResponse, and
 * the rest return CommonResponse.
 */
using System.Threading.Tasks;
using Refit;
using Foundation.AccountApi;
using Foundation.RadioApi;
using System.Buffers;

namespace Foundation.RadioApi;


public interface IRadioApi
{
    /// <summary>
    /// Refit URL-escapes query values, so SearchAsync("rock pop", 1) sends query=rock%20pop and
    /// page=1.
    /// </summary>
    [Get("/Pillow/search?type=radio&pageSize=10&query={query}&page={p}")]
    Task<IApiResponse<CommonResponse>> SearchAsync(string query, [AliasAs("p")] int pageNo);

    [Get("/Pillow/search?type=radio&pageSize=10&page={p}")]
    Task<IApiResponse<CommonResponse>> FetchPopularAsync([AliasAs("p")] int pageNo);

    /// <summary>
    /// FetchLocalAsync("FR", 2) requests
    /// /Pillow/search?type=radio&amp;country=FR&amp;pageSize=10&amp;page=2.
    /// </summary>
    [Get("/Pillow/search?type=radio&country={c}&pageSize=10&page={p}")]
    Task<IApiResponse<CommonResponse>> FetchLocalAsync(
        [AliasAs("c")] string countryCode,
        [AliasAs("p")] int pageNo);

    [Get("/Pillow/categories/radioline_countries?pageSize=10&page={p}")]
    Task<IApiResponse<RadiolineResponse>> FetchCountriesAsync([AliasAs("p")] int pageNo);

    /// <summary>
    /// Unlike most of its siblings, this route sends no pageSize, so the page length is left to the
    /// server.
    /// </summary>
    [Get("/Pillow/categories/radioline_moods?page={p}")]
    Task<IApiResponse<RadiolineResponse>> FetchMoodsAsync([AliasAs("p")] int pageNo);

    [Get("/Pillow/categories/radioline_music?pageSize=10&page={p}")]
    Task<IApiResponse<RadiolineResponse>> FetchMusicGenreAsync([AliasAs("p")] int pageNo);

    [Get("/Pillow/categories/radioline_radios?pageSize=10&page={p}")]
    Task<IApiResponse<RadiolineResponse>> FetchTopicsAsync([AliasAs("p")] int pageNo);

    [Get("/Pillow/categories/shows_on_air?pageSize=10&page={p}")]
    Task<IApiResponse<CommonResponse>> FetchShowsOnAirAsync([AliasAs("p")] int pageNo);

    [Get("/Pillow/categories/special_selection?pageSize=10&page={p}")]
    Task<IApiResponse<CommonResponse>> FetchSpecialSelectionAsync([AliasAs("p")] int pageNo);

    [Get("/Pillow/categories/spotlight?pageSize=10&page={p}")]
    Task<IApiResponse<CommonResponse>> FetchSpotlightAsync([AliasAs("p")] int pageNo);

    /// <summary>
    /// The permalink is placed in the path. FetchStationsAsync below uses the same path form with
    /// paging but without a pageSize.
    /// </summary>
    [Get("/Pillow/{permalink}/play")]
    Task<IApiResponse<StreamResponse>> FetchStreamAsync([AliasAs("permalink")] string permalink);

    [Get("/Pillow/{permalink}?page={p}")]
    Task<IApiResponse<CommonResponse>> FetchStationsAsync([AliasAs("permalink")] string permalink, [AliasAs("p")] int pageNo);

    [Get("/Pillow/search?type=radio&pageSize=10&tag={t}&page={p}")]
    Task<IApiResponse<CommonResponse>> FetchTagsRadioAsync([AliasAs("t")] string tag, [AliasAs("p")] int pageNo);
}
