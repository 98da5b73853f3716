/*
 * Refit client with two update-check routes that share UpdateArgs and UpdateResponse; neither
 * accepts a CancellationToken, so a request runs until it completes or fails.
 */
using System.Threading.Tasks;
using Refit;
using Foundation.AccountApi;
using System.Text.Json.Serialization;

namespace Foundation.AppApi;


[Headers("user-agent: Boom3D-Windows-App")]
public interface IUpdateApi
{
    [Post("/win/native/queryupdate")]
    Task<IApiResponse<UpdateResponse>> CheckUpdateAsync(UpdateArgs args);

    [Post("/win/native/resellerqueryupdate")]
    Task<IApiResponse<UpdateResponse>> CheckLicenseUpdateAsync(UpdateArgs args);
}
