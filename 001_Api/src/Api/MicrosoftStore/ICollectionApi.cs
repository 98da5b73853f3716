/*
 * Posts the collection query as a serialized body, and Refit adds the token argument as an
 * Authorization: Bearer header.
 */
using System.Threading.Tasks;
using Refit;
using Foundation.AccountApi;


namespace Foundation.Api.MicrosoftStore;

public interface ICollectionApi
{
    [Post("/v6.0/collections/query")]
    Task<IApiResponse<StoreCollectionModel>> GetStoreCollectionAsync([Body(BodySerializationMethod.Serialized)] StoreCollectionParams collectionParams, [Authorize("Bearer")] string token);
}
