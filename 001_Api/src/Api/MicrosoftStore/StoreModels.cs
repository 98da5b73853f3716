/*
 * Defines the client-credentials form for a Microsoft identity token and its AuthResponse, plus
 * the StoreCollectionParams query and its StoreCollectionModel reply listing owned Store products.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Foundation.Api.MicrosoftStore;

/// <summary>
/// The client-credentials form sent to the Microsoft identity platform for a Store token.
/// </summary>
public static class AuthParams
{
    public const string ClientId = "<CLIENT_ID>";
    public const string ClientSecret = "<CLIENT_SECRET>";
    public const string Resource = "https://onestore.microsoft.com";

    /// <summary>
    /// Returns a new dictionary on each call, so callers may change it without affecting others.
    /// The scope is Resource with /.default appended, which under the client-credentials grant asks
    /// for the permissions granted to the app on that resource.
    /// </summary>
    public static Dictionary<string, object> GetAuthParams() => new()
    {
        ["grant_type"] = "client_credentials",
        ["client_id"] = ClientId,
        ["client_secret"] = ClientSecret,
        ["scope"] = Resource + "/.default"
    };
}

/// <summary>
/// ExpiresIn is the token lifetime in seconds, as in the OAuth expires_in field.
/// </summary>
public record AuthResponse(
    [property: JsonPropertyName("token_type")] string TokenType,
    [property: JsonPropertyName("expires_in")] int ExpiresIn,
    [property: JsonPropertyName("access_token")] string AccessToken);

public record Beneficiary
{
    [JsonPropertyName("identityType")] public string IdentityType { get; set; }
    [JsonPropertyName("identityValue")] public string IdentityValue { get; set; }
    [JsonPropertyName("localTicketReference")] public string LocalTicketReference { get; set; }
}

/// <summary>
/// Both lists are null unless set, and are then written as null.
/// </summary>
public record StoreCollectionParams
{
    [JsonPropertyName("beneficiaries")] public List<Beneficiary> Beneficiaries { get; set; }
    [JsonPropertyName("productTypes")] public List<string> ProductTypes { get; set; }
}

/// <summary>
/// A product the user owns in the Microsoft Store.
/// </summary>
public record StoreCollectionItem(
    [property: JsonPropertyName("productId")] string ProductId,
    [property: JsonPropertyName("productType")] string ProductType,
    [property: JsonPropertyName("status")] string Status);

/// <summary>
/// An empty items array gives an empty list; a missing items key gives null.
/// </summary>
public record StoreCollectionModel(
    [property: JsonPropertyName("items")] IReadOnlyList<StoreCollectionItem> Items);
