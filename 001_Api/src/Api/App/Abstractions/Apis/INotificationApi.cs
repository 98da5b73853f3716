/*
 * Refit client for three offer routes that take the same NotificationArgs body and return the same
 * NotificationResponse, differing only in path, plus enums describing notifications.
 */
using System.Threading.Tasks;
using Refit;
using Foundation.AccountApi;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Foundation.AppApi;


public enum ContentType {
    Video,
    Image
}
[Headers("user-agent: Boom3D-Windows-App")]
public interface INotificationApi
{
    /// <summary>
    /// None of these methods takes a CancellationToken, so a caller cannot abort a pending request
    /// through this interface.
    /// </summary>
    [Post("/wininappoffer/checkinappoffer_v2")]
    Task<IApiResponse<NotificationResponse>> FetchNotifications(NotificationArgs args);

    [Post("/wininappoffer/checkSteamoffer")]
    Task<IApiResponse<NotificationResponse>> FetchSteamNotifications(NotificationArgs args);

    [Post("/wininappoffer/checkMSstoreoffer")]
    Task<IApiResponse<NotificationResponse>> FetchMicrosoftNotifications(NotificationArgs args);
}

public enum NotificationStatus
{
    NotAvailable = 0,
    Available = 1
}

public enum NotificationType
{
    Offer,
    Campaign
}

/// <summary>
/// The members have implicit values 0 through 5 in declaration order.
/// </summary>
public enum NotificationTheme
{
    System,
    Standard,
    Portrait,
    Landscape,
    Native,
    NativeWithImage
}
