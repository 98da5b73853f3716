using System.Text.Json.Serialization;

namespace Foundation.Api.Account.Models.ApiResponses;

/// <summary>
/// Represents a device associated with a user's account.
/// </summary>
/// <param name="Boom3d">Gets a value indicating whether this is a Boom3 device.</param>
/// <param name="Platform">Gets the platform of the device.</param>
/// <param name="Session">Gets the session identifier.</param>
/// <param name="Deviceid">Gets the device identifier.</param>
/// <param name="LastaccessAt">Gets the last access time.</param>
/// <param name="Appaccesstoken">Gets the application access token.</param>
public record Device(
    [property: JsonPropertyName("boom3d")]
    bool Boom3d,
    [property: JsonPropertyName("platform")]
    string Platform,
    [property: JsonPropertyName("session")]
    string Session,
    [property: JsonPropertyName("deviceid")]
    string Deviceid,
    [property: JsonPropertyName("lastaccess_at")]
    string LastaccessAt,
    [property: JsonPropertyName("appaccesstoken")]
    string Appaccesstoken);
