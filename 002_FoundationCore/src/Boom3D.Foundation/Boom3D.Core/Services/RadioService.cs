/*
 * Gives access to a radio catalogue API that needs a bearer token. Every public method first makes
 * sure an authenticated client exists, then makes one request and maps its status into a Result.
 * GetToken builds the authenticated client lazily on first use, and the service keeps it for its
 * whole life. If the token request fails, the client stays null and the failure details are kept
 * in fields; each public method returns those details until a later call retries and succeeds. No
 * method clears or refreshes the client once it exists.
 */
using Foundation.Api;
using Foundation.Common;
using Foundation.RadioApi;
using Refit;
using System.Threading.Tasks;

namespace Foundation.Core.Services
{
	public class RadioService
	{
		/// <summary>
		/// Fetched from the provider on the first GetToken call and reused by later ones.
		/// </summary>
		private IRadioAuthApi _radioAuthApi;
		private readonly IApiProvider _apiProvider;
		/// <summary>
		/// Null until a token request succeeds. Every public method tests it to decide whether to
		/// call GetToken and whether to fail early.
		/// </summary>
		private IRadioApi _radioApi;
		/// <summary>
		/// Last token failure, returned as the Failure payload by any method that finds _radioApi
		/// still null after GetToken. Values from an older failure remain after a success, but they
		/// are never read again once _radioApi is set.
		/// </summary>
		private int _tokenStatusCode;
		private string _tokenReasonPhrase;
		private Exception _tokenError;

		public RadioService(IApiProvider apiProvider)
		{
			this._apiProvider = apiProvider;
		}

		/// <summary>
		/// Runs a fresh token request on each call, using a password grant with fixed client and
		/// device values. On success it builds _radioApi around the access token; on failure it
		/// only records the status, reason and error.
		/// </summary>
		private async Task GetToken()
		{
			if(_radioAuthApi is null)
			{
				_radioAuthApi = await _apiProvider.GetRadioAuthApi();
			}
			var tokenArgs = new TokenArgs()
			{
				ClientId = "<RADIO_CLIENT_ID>",
				GrantType = "password",
				DeviceSerial = "test",
				Scope = "read"
			};

			var token = await _radioAuthApi.GetTokenAsync(tokenArgs);
			if (token.IsSuccessStatusCode)
			{
				// The null-conditional chain passes null as the token when a successful response
				// has no body or no token field.
				_radioApi = _apiProvider.GetRadioApi(token?.Content?.AccessToken);
			}
			else
			{
				// These fields are set only on failure, so callers check _radioApi, not these
				// fields, to tell the outcome.
				_tokenStatusCode = (int)token.Error.StatusCode;
				_tokenReasonPhrase = token.ReasonPhrase;
				_tokenError = token.Error;
			}
		}

		public async Task<Result<CommonResponse>> SearchAsync(string query, int pageNo = 0)
		{
			// A token is requested only on first use or after an earlier failure; once _radioApi
			// is set, this step is skipped.
			if(_radioApi is null)
			{
				await GetToken();
			}

			// This second null check catches a failed token attempt and returns the recorded token
			// failure instead of calling the catalogue.
			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.SearchAsync(query, pageNo);
			if(response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			} else
			{
				// A catalogue failure reports the HTTP status of this request, not the token
				// fields.
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		public async Task<Result<CommonResponse>> GetPopularRadios(int pageNo = 0)
		{
			if(_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchPopularAsync(pageNo);
			if(response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			} else
			{
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		/// <summary>
		/// Resolves a station permalink to the URL of its high-quality stream. A successful
		/// response whose body or stream entry is missing still yields Success with a null string.
		/// </summary>
		public async Task<Result<string>> GetStreamUrl(string permalink)
		{
			if (_radioApi is null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<string>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchStreamAsync(permalink);
			if (response.IsSuccessStatusCode)
			{
				return Result<string>.Success(response?.Content?.HighQualityStream?.Url);
			}
			else
			{
				return Result<string>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		/// <summary>
		/// Follows the same token-then-request pattern as SearchAsync and passes the country code
		/// unchanged to the local-stations endpoint.
		/// </summary>
		public async Task<Result<CommonResponse>> GetLocalRadiosAsync(string countryCode, int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchLocalAsync(countryCode, pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			}
			else
			{
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		/// <summary>
		/// Countries, moods, genres and topics return RadiolineResponse, while the other listings
		/// return CommonResponse. pageNo defaults to 0 in each method.
		/// </summary>
		public async Task<Result<RadiolineResponse>> GetCountries(int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<RadiolineResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchCountriesAsync(pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<RadiolineResponse>.Success(response.Content);
			}
			else
			{
				return Result<RadiolineResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		public async Task<Result<RadiolineResponse>> GetMoodsRadios(int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<RadiolineResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchMoodsAsync(pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<RadiolineResponse>.Success(response.Content);
			}
			else
			{
				return Result<RadiolineResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		public async Task<Result<RadiolineResponse>> GetMusicGenreRadios(int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<RadiolineResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchMusicGenreAsync(pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<RadiolineResponse>.Success(response.Content);
			}
			else
			{
				return Result<RadiolineResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		public async Task<Result<RadiolineResponse>> GetTopicsRadios(int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<RadiolineResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchTopicsAsync(pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<RadiolineResponse>.Success(response.Content);
			}
			else
			{
				return Result<RadiolineResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		/// <summary>
		/// Lists shows currently on air, using the same lazy token check and status mapping as the
		/// other listings.
		/// </summary>
		public async Task<Result<CommonResponse>> GetShowsOnAirrRadios(int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchShowsOnAirAsync(pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			}
			else
			{
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		public async Task<Result<CommonResponse>> GetSpecialSelectionRadios(int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchSpecialSelectionAsync(pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			}
			else
			{
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		public async Task<Result<CommonResponse>> GetSpotlightRadios(int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchSpotlightAsync(pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			}
			else
			{
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		/// <summary>
		/// Lists stations under a given permalink, paged by pageNo.
		/// </summary>
		public async Task<Result<CommonResponse>> GetStationRadios(string permalink, int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchStationsAsync(permalink, pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			}
			else
			{
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}

		/// <summary>
		/// Lists stations matching a tag, paged by pageNo; the tag is passed as given.
		/// </summary>
		public async Task<Result<CommonResponse>> GetTagRadios(string tag, int pageNo = 0)
		{
			if (_radioApi == null)
			{
				await GetToken();
			}

			if (_radioApi is null) return Result<CommonResponse>.Failure(_tokenStatusCode, _tokenReasonPhrase, _tokenError);
			var response = await _radioApi.FetchTagsRadioAsync(tag, pageNo);
			if (response.IsSuccessStatusCode)
			{
				return Result<CommonResponse>.Success(response.Content);
			}
			else
			{
				return Result<CommonResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
			}
		}
	}
}
