/*
 * Defines immutable records that System.Text.Json maps to and from a payload holding a products
 * array and a subscriptions array, each entry carrying pricing, trial and billing-cycle fields
 * under snake_case keys.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Foundation.Api.Account.Models.ApiResponses;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property, and System.Text.Json
/// binds constructor parameters to those properties by name, so these records deserialize without
/// setters.
/// </summary>
public record ProductsResponse(
    [property: JsonPropertyName("products")] IReadOnlyList<Product> Products,
    [property: JsonPropertyName("subscriptions")] IReadOnlyList<Subscription> Subscriptions
);

/// <summary>
/// Here interval is bound as a JSON number.
/// </summary>
public record Product(
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("trial_days")] int TrialDays,
    [property: JsonPropertyName("interval")] int Interval,
    [property: JsonPropertyName("frequency")] int Frequency,
    [property: JsonPropertyName("product_id")] int ProductId,
    [property: JsonPropertyName("discounted_price")] double DiscountedPrice,
    [property: JsonPropertyName("base_price")] double BasePrice,
    [property: JsonPropertyName("coupon")] string Coupon,
    [property: JsonPropertyName("product_title")] string ProductTitle
);

/// <summary>
/// Same keys as Product, but interval is bound as a string, so a subscription entry needs a JSON
/// string where a product entry needs a number.
/// </summary>
public record Subscription(
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("trial_days")] int TrialDays,
    [property: JsonPropertyName("interval")] string Interval,
    [property: JsonPropertyName("frequency")] int Frequency,
    [property: JsonPropertyName("product_id")] int ProductId,
    [property: JsonPropertyName("discounted_price")] double DiscountedPrice,
    [property: JsonPropertyName("base_price")] double BasePrice,
    [property: JsonPropertyName("coupon")] string Coupon,
    [property: JsonPropertyName("product_title")] string ProductTitle
);
