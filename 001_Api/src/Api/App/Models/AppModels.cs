/*
 * Defines the JSON shapes of the app service calls for notifications, launch and install tracking,
 * update checks and remote configuration, using snake_case keys. System.Text.Json builds the
 * positional records through their constructors, matching each parameter to the property that
 * carries the JsonPropertyName. A key missing from a reply therefore leaves that value at its
 * default (null, false or 0).
 */
using System.Text.Json.Serialization;

namespace Foundation.AppApi;

/// <summary>
/// A settable record, unlike the positional ones below, so its fields can be filled one by one
/// before sending.
/// </summary>
public record NotificationArgs
{
    [JsonPropertyName("country_code")] public string CountryCode { get; set; }
    [JsonPropertyName("app_version")] public string AppVersion { get; set; }
    [JsonPropertyName("user_type")] public string UserType { get; set; }
    /// <summary>
    /// ExpiredDay and TrialDay are plain ints, so an unset value is sent as 0 rather than left out.
    /// </summary>
    [JsonPropertyName("expired_day")] public int ExpiredDay { get; set; }
    [JsonPropertyName("trial_day")] public int TrialDay { get; set; }
    [JsonPropertyName("language")] public string Language { get; set; }
}

public record NotificationResponse(
    [property: JsonPropertyName("status")] NotificationStatus Status,
    [property: JsonPropertyName("campaign_id")] string CampaignId,
    [property: JsonPropertyName("type")] NotificationType Type,
    [property: JsonPropertyName("theme")] NotificationTheme Theme,
    [property: JsonPropertyName("content_type")] ContentType ContentType,
    [property: JsonPropertyName("content_url")] string ContentUrl,
    [property: JsonPropertyName("coupon")] string CouponCode);

/// <summary>
/// deviceid has no underscore while app_version does; the keys must match the service exactly.
/// </summary>
public record TrackLaunchArgs(
    [property: JsonPropertyName("deviceid")] string DeviceId,
    [property: JsonPropertyName("app_version")] string AppVersion);

/// <summary>
/// Status is a bare int, unlike the enum in TrackInstallResponse.
/// </summary>
public record TrackLaunchResponse(
    [property: JsonPropertyName("status")] int Status);

public record TrackInstallArgs(
    [property: JsonPropertyName("deviceid")] string DeviceId,
    [property: JsonPropertyName("countly_id")] string CountlyId,
    [property: JsonPropertyName("app_version")] string AppVersion);

public record TrackInstallResponse(
    [property: JsonPropertyName("statuscode")] TrackInstallStatusCode StatusCode);

/// <summary>
/// Reseller defaults to null, so callers may omit it. With default serializer options it is still
/// written, as a reseller key with a null value.
/// </summary>
public record UpdateArgs(
    [property: JsonPropertyName("app_version")] string AppVersion,
    [property: JsonPropertyName("deviceid")] string DeviceId,
    [property: JsonPropertyName("reseller")] string Reseller = null);

/// <summary>
/// When update_available is absent, IsUpdateAvailable is false and the other fields are null.
/// </summary>
public record UpdateResponse(
    [property: JsonPropertyName("update_available")] bool IsUpdateAvailable,
    [property: JsonPropertyName("version")] string Version,
    [property: JsonPropertyName("url")] string DownloadUrl,
    [property: JsonPropertyName("release_notes")] string ReleaseNotes);

/// <summary>
/// The application properties set remotely for a country.
/// </summary>
public record RemoteConfigResponse(
    [property: JsonPropertyName("country")] string Country,
    [property: JsonPropertyName("show_netflix_button")] bool IsNetflixButtonShown,
    [property: JsonPropertyName("analytics_update_interval")] int AnalyticsUpdateInterval,
    [property: JsonPropertyName("locate_device_retry_count")] int LocateDeviceOnResumeRetryCount);
