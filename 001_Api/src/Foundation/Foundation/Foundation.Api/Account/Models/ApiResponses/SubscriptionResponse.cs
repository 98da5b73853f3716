using System.Text.Json.Serialization;

namespace Foundation.Api.Account.Models.ApiResponses;

/// <summary>
/// Represents the subscription response containing user account information.
/// </summary>
/// <param name="Emailid">Gets the email identifier.</param>
/// <param name="Username">Gets the username.</param>
/// <param name="Password">Gets the masked password.</param>
/// <param name="Screen">Gets the screen name.</param>
/// <param name="Userid">Gets the user identifier.</param>
/// <param name="RegisteredAt">Gets the registration date.</param>
/// <param name="Devices">Gets the list of devices.</param>
/// <param name="Source">Gets the source of the subscription.</param>
/// <param name="Dv">Gets the dv identifier.</param>
/// <param name="Id">Gets the unique identifier.</param>
/// <param name="Boom3Subscriptions">Gets the list of boom3 subscriptions.</param>
/// <param name="CreatedAt">Gets the creation date.</param>
public record SubscriptionResponse(
    [property: JsonPropertyName("emailid")]
    string Emailid,
    [property: JsonPropertyName("username")]
    string Username,
    [property: JsonPropertyName("password")]
    string Password,
    [property: JsonPropertyName("screen")]
    string Screen,
    [property: JsonPropertyName("userid")]
    string Userid,
    [property: JsonPropertyName("registered_at")]
    string RegisteredAt,
    [property: JsonPropertyName("devices")]
    IReadOnlyList<Device> Devices,
    [property: JsonPropertyName("source")]
    string Source,
    [property: JsonPropertyName("dv")]
    string Dv,
    [property: JsonPropertyName("_id")]
    string Id,
    [property: JsonPropertyName("boom3_subscriptions")]
    IReadOnlyList<Boom3Subscription> Boom3Subscriptions,
    [property: JsonPropertyName("created_at")]
    string CreatedAt);
