/*
 * Refit client for pricing-list and subscription endpoints; both calls return IApiResponse, so
 * callers check the status instead of catching exceptions.
 */
using System.Threading;
using System.Threading.Tasks;
using Foundation.Api.Account.Models.ApiArgs;
using Foundation.Api.Account.Models.ApiResponses;
using Refit;

namespace Foundation.Api.Account.Abstractions.Apis;

[Headers("user-agent: Boom3D-Windows-App")]
public interface IGDApi
{
    /// <summary>
    /// GetProductsAsync("US") sends promo_code=NIL&amp;country=US&amp;platform=win, because an
    /// omitted promo code falls back to the literal NIL.
    /// </summary>
    [Headers("user-agent: Boom3D-Windows-App")]
    [Get("/api/paddle/v1/pricing-list?promo_code={promoCode}&country={country}&platform=win")]
    Task<IApiResponse<ProductsResponse>> GetProductsAsync(string country, string promoCode = "NIL", CancellationToken cancellationToken = default);

    [Post("/api/paddle/v1/subscriptions")]
    Task<IApiResponse<SubscriptionResponse>> GetSubscriptionAsync(SubscriptionRequest request, CancellationToken cancellationToken = default);

}
