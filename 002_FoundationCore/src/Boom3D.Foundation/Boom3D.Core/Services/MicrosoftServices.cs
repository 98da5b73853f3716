/*
 * Wraps two REST clients from one provider: an auth client that fetches an access token and a
 * collection client that queries a store collection for a user. The token is cached in AccessToken
 * after the first success and reused on every later call. GetCollectionAsync awaits GetToken
 * before each query, so a query is only sent after a token attempt has finished.
 */
using Foundation.Api.MicrosoftStore;
using Foundation.Common;
using Refit;

namespace Foundation.Core.Services;

public class MicrosoftServices
{
	private readonly MicrososftApiProvider _micrososftApiProvider;
	private readonly IAuthApi _authApi;
	private readonly ICollectionApi _collectionApi;
	public string AccessToken { get; private set; }

	private const string Tenant_ID = "<TENANT_ID>";

	public MicrosoftServices()
	{
		_micrososftApiProvider = new MicrososftApiProvider();
		_authApi = _micrososftApiProvider.GetAuthApi();
		_collectionApi = _micrososftApiProvider.GetCollectionApi();

		// The task is not awaited, so AccessToken can still be null when the constructor returns;
		// GetCollectionAsync awaits GetToken again for this reason.
		GetToken();
	}

	public async Task<Result<string>> GetToken()
	{
		// Only an empty cache triggers a request. A failed request leaves the cache empty, so the
		// next call tries again.
		if (string.IsNullOrEmpty(AccessToken))
		{
			var args = AuthParams.GetAuthParams();
			var response = await _authApi.GetToken(args, Tenant_ID);

			if (response.Content is not null && response.IsSuccessStatusCode)
			{
				AccessToken = response.Content.AccessToken;
				return Result<string>.Success(AccessToken);
			}

			return Result<string>.Failure(Error.Create(0, "Error", null));
		}
		else
		{
			return Result<string>.Success(AccessToken);
		}
	}

	public async Task<Result<StoreCollectionModel>> GetCollectionAsync(string storeUserID)
	{
		await GetToken();

		var StoreCollectionArgs = new StoreCollectionParams()
		{
			Beneficiaries = new List<Beneficiary>()
			{
				new Beneficiary()
				{
					IdentityType = "b2b",
					IdentityValue = storeUserID,
					LocalTicketReference = "1055521810674918"
				}
			},
			ProductTypes = new List<string>() { "Application" },
		};

		var response = await _collectionApi.GetStoreCollectionAsync(StoreCollectionArgs, AccessToken);

		if (response.Content is StoreCollectionModel && response.IsSuccessStatusCode)
			return Result<StoreCollectionModel>.Success(response.Content);
		else
			return Result<StoreCollectionModel>.Failure(Error.Create((int)response.Error.StatusCode, response.ReasonPhrase, response.Error.InnerException));
	}
}
