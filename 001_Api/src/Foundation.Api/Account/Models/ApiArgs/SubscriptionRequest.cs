/*
 * The property: attributes rename the serialized JSON keys. Dv is not a constructor parameter, so
 * every instance sends dv as ws.
 */
using System.Text.Json.Serialization;

namespace Foundation.Api.Account.Models.ApiArgs;

public record SubscriptionRequest(
    [property: JsonPropertyName("appaccesstoken")]
    string AccessToken,
    [property: JsonPropertyName("deviceid")]
    string DeviceId,
    [property: JsonPropertyName("userid")]
    string UserId,
    [property: JsonPropertyName("session")]
    string Session,
    [property: JsonPropertyName("shouldAttach")]
    bool ShouldAttach    
)
{
    [JsonPropertyName("dv")]
    public string Dv { get; } = "ws";
}
