/*
 * Refit client that posts launch and install tracking requests, plus the status codes an install
 * call can report.
 */
using System.Threading.Tasks;
using Refit;
using System.Text.Json.Serialization;

namespace Foundation.AppApi;

[Headers("user-agent: Boom3D-Windows-App")]
public interface ITrackingApi
{
    [Post("/win/track/launch")]
    Task<IApiResponse<TrackLaunchResponse>> TrackLaunchAsync(TrackLaunchArgs args);

    [Post("/track/install")]
    Task<IApiResponse<TrackInstallResponse>> TrackInstallAsync(TrackInstallArgs args);
}

/// <summary>
/// No member is 0, so default(TrackInstallStatusCode) is an unnamed value.
/// </summary>
public enum TrackInstallStatusCode
{
    Success = 1,
    UpdatedCountlyId = 2,
    UpdatedVersion = 3,
    MissingParameter  = 1001,
    AlreadyUpdated = 1004
}
