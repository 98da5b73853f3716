using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Foundation.RadioApi;

public record TokenArgs
{
    [JsonPropertyName("client_id")] public string ClientId { get; set; }
    [JsonPropertyName("grant_type")] public string GrantType { get; set; }
    [JsonPropertyName("device_serial")] public string DeviceSerial { get; set; }
    [JsonPropertyName("scope")] public string Scope { get; set; }
}

public record TokenResponse(
    [property: JsonPropertyName("access_token")] string AccessToken);

/// <summary>
/// A radio station or a category of the radio directory.
/// </summary>
public record RadioItem(
    [property: JsonPropertyName("permalink")] string Permalink,
    [property: JsonPropertyName("title")] string Title,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("image")] string ImageUrl);

/// <summary>
/// A page of radio stations.
/// </summary>
public record CommonResponse(
    [property: JsonPropertyName("content")] IReadOnlyList<RadioItem> Content);

/// <summary>
/// A page of radio categories (countries, moods, genres, topics).
/// </summary>
public record RadiolineResponse(
    [property: JsonPropertyName("content")] IReadOnlyList<RadioItem> Content);

public record RadioStream(
    [property: JsonPropertyName("url")] string Url);

public record StreamResponse(
    [property: JsonPropertyName("hq_stream")] RadioStream HighQualityStream);
