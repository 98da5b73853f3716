using System.Net;
using System.Net.NetworkInformation;
using Refit;
using Foundation.Api;
using Foundation.AccountApi;
using Foundation.Api.Account.Models.ApiResponses;
using Foundation.Common;
using System.Runtime;
using System.Text.Json.Serialization;
using Foundation.Api.Account.Abstractions.Apis;
using Foundation.Api.Account.Models.ApiArgs;

namespace Foundation.Core.Services
{
    /// <summary>
    /// Provides functionality for managing user authentication and user information, including login, logout, and
    /// profile retrieval operations.
    /// </summary>
    /// <remarks>UserService acts as a service layer for user-related operations such as authenticating users,
    /// fetching user profiles, and managing authentication tokens. It abstracts the underlying API calls and handles
    /// error responses, returning results that encapsulate success or failure states. All methods are asynchronous and
    /// require appropriate API configuration through the ApiProvider parameter passed in the constructor. Thread safety
    /// is not guaranteed; instances should not be shared across threads without external synchronization.</remarks>
    public class UserService : Foundation.Core.Abstraction.IUserService
    {
        private readonly Settings _settings;
        private readonly IUserApi _userApi;
        private readonly ILoginApi _loginApi;
        private readonly IGDApi _gdApi;
        /// <summary>
        /// Every request links its own token source to this one, so a single Cancel here aborts all
        /// calls in flight when the network drops. A cancelled source cannot be reset, which is why
        /// OnNetworkAvailabilityChanged replaces it instead of reusing it.
        /// </summary>
        private CancellationTokenSource _networkCts = new CancellationTokenSource();

        /// <summary>
        /// Initializes a new instance of the UserService class.
        /// </summary>
        /// <param name="apiProvider">An object that supplies API endpoints for user and login operations.</param>
        /// <param name="settings">Application settings holding the device and user information.</param>
        public UserService(IApiProvider apiProvider, Settings settings)
        {
            _settings = settings;

            // The API clients are fetched once and reused for the lifetime of this instance.
            _userApi = apiProvider.GetUserApi();
            _loginApi = apiProvider.GetLoginApi();
            _gdApi = apiProvider.GetGDApi();

            // NetworkChange is a static event, so it holds a reference to this instance for as
            // long as the handler stays attached.
            NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;

            // Starts a token fetch without awaiting it, so the first request usually finds a
            // cached token. A caller that runs before it completes fetches its own token through
            // GetAppAccessToken.
            _ = this.GetAppAccessToken();
        }

        /// <summary>
        /// Runs whenever the machine's network availability changes. Losing the network cancels the
        /// shared source. Regaining it swaps in a new source so that later requests do not start
        /// out already cancelled.
        /// </summary>
        private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            if (!e.IsAvailable)
            {
                // Cancel can throw when a registered callback throws or when the source is already
                // disposed. Either is ignored so the event handler never faults.
                try { _networkCts.Cancel(); } catch { }
            }
            else
            {
                // The source is replaced only if it was actually cancelled. If availability comes
                // back without an earlier drop, requests in flight keep their token.
                if (_networkCts.IsCancellationRequested)
                {
                    try { _networkCts.Dispose(); } catch { }
                    _networkCts = new CancellationTokenSource();
                }
            }
        }

        /// <summary>
        /// Returns access token
        /// </summary>
        /// <param name="getNew">Make the network api call and get new token</param>
        /// <returns>Access token</returns>
        private async Task<string?> GetAppAccessToken(bool getNew=false)
        {
            //if token is fetched already and no request is set then send back the same token
            if (!string.IsNullOrEmpty(_settings.UserInfo.AppAccessToken) && !getNew)
            {
                // Any non-empty cached token is returned without a network call. A null or empty
                // value counts as no token.
                return _settings.UserInfo.AppAccessToken;
            }

            // If the fetch fails, null is returned and the cached token stays as it was. Callers
            // then send "" as the access token.
            var tokenResponse = await GetAccessToken();

            if (tokenResponse.IsSuccess && tokenResponse.Value != null)
            {
                // The token is stored in the shared settings so later calls reuse it, including
                // GetUserSubscriptionsAsync, which reads it from settings directly.
                _settings.UserInfo.AppAccessToken = tokenResponse.Value.AccessToken;
                return _settings.UserInfo.AppAccessToken;
            }
            return null;
        }

        private async Task<Result<TokenResponse>> GetAccessToken()
        {
            try
            {
                // The app token request identifies the app through the constants and the device
                // through the stored ID and the machine name.
                var tokenArgs = new TokenArgs()
                {
                    SecretKey = Constants.SecretKey,
                    AppId = Constants.AppId,
                    DeviceId = _settings.DeviceID,
                    AppType = Constants.Platform,
                    DeviceName = Environment.MachineName
                };

                using CancellationTokenSource ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                // The linked source ties this call to the network source. The using declaration
                // disposes the link once the method returns.
                IApiResponse<TokenResponse> response = await _userApi.FetchAccessTokenAsync(tokenArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    // A 2xx body can still carry an error status. Only AppIdIncorrect is turned
                    // into a failure, and every other body status is returned as success.
                    if (response.Content is TokenResponse { StatusCode: TokenErrorCode.AppIdIncorrect })
                    {
                        return Result<TokenResponse>.Failure((int)response.Content.StatusCode, response.Content.StatusMessage);
                    }
                    return Result<TokenResponse>.Success(response.Content);
                }

                // A non-2xx response, or a 2xx response with no body, becomes a failure carrying
                // the HTTP status and Refit's error.
                return Result<TokenResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                // Cancellation from the linked token is reported as 503, so callers can tell a
                // network drop apart from a server reply.
                return Result<TokenResponse>.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
            catch
            {
            }
            // Any other exception is swallowed and reported as code 0 with the message
            // "exception". Because of this, the fire-and-forget call in the constructor and the
            // token refreshes do not fault.
            return Result<TokenResponse>.Failure(0, "exception");
        }

        /// <summary>
        /// Retrieves the profile information of the currently authenticated user.
        /// </summary>
        /// <remarks>This method requires the user to be authenticated and a valid access token to be
        /// present. The returned result indicates whether the profile was successfully retrieved and provides error
        /// details if the operation fails.</remarks>
        /// <returns>A result containing the user's profile information if the operation succeeds; otherwise, a result
        /// indicating failure with an error message.</returns>
        public async Task<Result<UserInfoResponse>> GetUserProfileAsync()
        {
            try
            {
                var appAccessToken = await GetAppAccessToken();

                var userArgs = new UserInfoArgs()
                {
                    AccessToken = appAccessToken ?? "",
                    DeviceId = _settings.DeviceID,
                    Session = _settings.UserInfo.SessionId,
                    UserId = _settings.UserInfo.UserId
                };

                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                var response = await _userApi.FetchUserInfoAsync(userArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    // The device ID is set on the response before the status check, but only the
                    // UserFound path returns the response.
                    response.Content.CurrentDeviceId = _settings.DeviceID;
                    if (response.Content?.StatusCode == UserInfoStatusCode.UserFound)
                    {
                        // A failed subscription lookup does not fail the profile. Subscriptions
                        // keeps whatever the profile response already held.
                        var subscriptionsInfo = await GetUserSubscriptionsAsync();
                        if (subscriptionsInfo is { IsSuccess: true, Value: not null })
                        {
                            response.Content.Subscriptions = subscriptionsInfo.Value;
                        }

                        return Result<UserInfoResponse>.Success(response.Content);
                    }
                    else
                    {
                        // Any body status other than UserFound becomes a failure that carries the
                        // server's status code and message.
                        return Result<UserInfoResponse>.Failure((int)response.Content!.StatusCode, response.Content.StatusMessage);
                    }
                }
                else
                {
                    //When API error is parsed correctly
                    if (response.Error.HasContent)
                    {
                        // The error body is read with the same shape as a success body, so its
                        // StatusCode and StatusMessage become the failure details.
                        var error = await response.Error.GetContentAsAsync<UserInfoResponse>();
                        return Result<UserInfoResponse>.Failure((int)error?.StatusCode!, error?.StatusMessage, response?.Error?.InnerException);
                    }
                    // Failure
                    return Result<UserInfoResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
                }
            }
            catch (OperationCanceledException)
            {
                return Result<UserInfoResponse>.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
            catch
            {
            }
            return Result<UserInfoResponse>.Failure(0, "exception");
        }

        /// <summary>
        /// Authenticates a user asynchronously using the specified username and password.
        /// </summary>
        /// <param name="username">The username of the account to log in. Cannot be null or empty.</param>
        /// <param name="password">The password associated with the specified username. Cannot be null or empty.</param>
        /// <returns>A task that represents the asynchronous login operation. The task result contains a Result object with
        /// details about the outcome, including success or failure status and error information if applicable.</returns>
        public async Task<Result<LoginResponse>> LoginAsync(string username, string password)
        {
            try
            {
                // Login always fetches a fresh app token and does not use the cached one.
                var appToken = await GetAppAccessToken(true);

                LoginArgs loginArgs = new()
                {
                    AccessToken = appToken ?? "",
                    Email = username.ToLower(),
                    Password = password,
                    DeviceId = _settings.DeviceID,
                    DeviceName = Environment.MachineName,
                    Platform = Constants.Source,
                };

                // A password of exactly six characters is sent as a one-time code in OTP, with
                // Password left unset. For example, "123456" goes out as OTP, while a
                // seven-character "abc1234" goes out as Password.
                if (password.Length == 6)
                {
                    loginArgs = new()
                    {
                        AccessToken = appToken ?? "",
                        Email = username.ToLower(),
                        DeviceId = _settings.DeviceID,
                        DeviceName = Environment.MachineName,
                        OTP = password,
                        Platform = Constants.Source
                    };
                }

                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                var response = await _loginApi.LoginAsync(loginArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    if (response.Content?.StatusCode == LoginStatusCode.Success)
                    {
                        // The user and session IDs are saved only on success. Profile, logout,
                        // unregister and subscription calls read them from settings afterwards.
                        _settings.UserInfo.UserId = response.Content?.UserId;
                        _settings.UserInfo.SessionId = response.Content?.Session;
                        return Result<LoginResponse>.Success(response.Content);
                    }
                    if (response.Content?.StatusCode == LoginStatusCode.InvalidAccessToken)
                    {
                        // A refresh starts in the background without being awaited. This call
                        // still fails, and later calls that use the cached token pick up the new
                        // one.
                        _ = this.GetAppAccessToken(true);
                        return Result<LoginResponse>.Failure((int)response.Content.StatusCode, response.Content.StatusMessage);
                    }

                    return Result<LoginResponse>.Failure((int)response.Content.StatusCode, response.Content.StatusMessage);
                }
                else
                {
                    if (response.Error.HasContent)
                    {
                        // Parse API error content
                        var error = await response.Error.GetContentAsAsync<ApiErrorResponseLogin>();

                        // The status from the error body is used whenever the body could be read
                        // into an object. The HTTP status is the fallback only when it could not.
                        var code = error?.Status != null
                            ? error.Status
                            : (int)response.StatusCode;

                        // The reason from the error body takes precedence over the HTTP reason
                        // phrase.
                        var message = error?.Reason ?? response.ReasonPhrase;

                        return Result<LoginResponse>.Failure(code, message, response.Error);
                    }

                    return Result<LoginResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
                }
            }
            catch (OperationCanceledException)
            {
                return Result<LoginResponse>.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Registers a new user account asynchronously with the specified email, password, and display name.
        /// </summary>
        /// <param name="email">The email address to use for the new account. Must be a valid, unique email address.</param>
        /// <param name="password">The password for the new account. Must meet the minimum password requirements specified by the
        /// service.</param>
        /// <param name="name">The display name for the new account.</param>
        /// <returns>A task that represents the asynchronous sign-up operation. The task result contains a Result object
        /// indicating whether the sign-up succeeded and may include error information if it failed.</returns>
        public async Task<Result> SignUpAsync(string email, string password, string name)
        {
            try
            {
                // Sign-up always fetches a fresh app token.
                var appToken = await GetAppAccessToken(true);
                SignUpArgs signUpArgs = new()
                {
                    AccessToken = appToken ?? "",
                    Name = name,
                    Email = email.ToLower(),
                    Password = password,
                    ConfirmPassword = password,
                    DeviceId = _settings.DeviceID,
                    Source = "custom",
                    Screen = "register",
                    DeviceName = Environment.MachineName
                    , RedirectUrl = "",
                };

                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                var response = await _loginApi.SignUpAsync(signUpArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    // PendingVerification counts as success, because the account exists but is
                    // waiting on email confirmation.
                    if (response.Content?.StatusCode == SignUpStatus.Success ||
                        response.Content?.StatusCode == SignUpStatus.PendingVerification)
                    {
                        return Result.Success();
                    }
                    else
                    {
                        return Result.Failure((int)response.Content!.StatusCode, response.Content.StatusMessage);
                    }
                }
                else
                {
                    return Result.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
                }
            }
            catch (OperationCanceledException)
            {
                return Result.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Logs out the currently authenticated user and invalidates their session asynchronously.
        /// </summary>
        /// <returns>A task that represents the asynchronous logout operation. The task result contains a Result object
        /// indicating whether the logout was successful and any related error information.</returns>
        public async Task<Result> LogoutAsync()
        {
            try
            {
                var appAccessToken = await GetAppAccessToken();

                var logoutArgs = new LogoutArgs()
                {
                    AccessToken = appAccessToken ?? "",
                    UserId = _settings.UserInfo.UserId,
                    Session = _settings.UserInfo.SessionId,
                    DeviceId = _settings.DeviceID
                };

                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                var response = await _userApi.LogoutAsync(logoutArgs, ctsResp.Token);
                // Success requires a non-null body as well as a 2xx status. The stored user and
                // session IDs are not cleared here.
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    return Result.Success();
                }

                if (response.Error.HasContent)
                {
                    var error = await response.Error.GetContentAsAsync<LogoutResponse>();
                    // AlreadyLoggedOut and NotFound count as success, so logging out a session
                    // that is already gone does not fail.
                    if ((error is { StatusCode: LogoutStatusCode.AlreadyLoggedOut }) ||
                        (error is { StatusCode: LogoutStatusCode.NotFound }))
                    {
                        return Result.Success();
                    }
                }

                return Result.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Removes the specified authenticated device from the user's account asynchronously.
        /// </summary>
        /// <param name="deviceId">The unique identifier of the device to remove. Cannot be null or empty.</param>
        /// <param name="accessToken">The access token used to authenticate the request. Cannot be null or empty.</param>
        /// <param name="userId">The identifier of the user from whom to remove the device. Cannot be null or empty.</param>
        /// <param name="session">The session identifier for the current user session. Cannot be null or empty.</param>
        /// <returns>A task that represents the asynchronous remove device operation. The task result contains a Result object
        /// indicating success or failure, and any related error information if the operation fails.</returns>
        public async Task<Result> RemoveDeviceAsync(string deviceId, string accessToken, string userId, string session)
        {
            try
            {
                // Removing a device goes through the logout endpoint with the given device ID. No
                // app token is fetched here, because the caller supplies it.
                var logoutArgs = new LogoutArgs()
                {
                    AccessToken = accessToken ?? "",
                    UserId = userId,
                    Session = session,
                    DeviceId = deviceId
                };

                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                var response = await _userApi.LogoutAsync(logoutArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    return Result.Success();
                }

                if (response.Error.HasContent)
                {
                    var error = await response.Error.GetContentAsAsync<LogoutResponse>();
                    // Same rule as in LogoutAsync: a device that is already logged out or not
                    // found counts as removed.
                    if ((error is { StatusCode: LogoutStatusCode.AlreadyLoggedOut }) ||
                        (error is { StatusCode: LogoutStatusCode.NotFound }))
                    {
                        return Result.Success();
                    }
                }

                return Result.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Registers a cryptographic key for the specified user account asynchronously.
        /// </summary>
        /// <param name="email">The email address of the user for whom the key is being registered.</param>
        /// <param name="key">The cryptographic key to register for the user.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a Result object indicating the outcome of the registration.</returns>
        public async Task<Result<RegisterKeyResponse?>> RegisterKeyAsync(string email, string key)
        {
            try
            {
                // Key registration always fetches a fresh app token.
                var appToken = await GetAppAccessToken(true);
                RegisterKeyArgs registerKeyArgs = new()
                {
                    AccessToken = appToken ?? "",
                    DeviceId = _settings.DeviceID,
                    Email = email,
                    Key = key,
                    Name = "",
                    Reseller = _settings.Vendor
                };

                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                var response = await _loginApi.RegisterKeyAsync(registerKeyArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    if (response.Content?.StatusCode == RegisterKeyStatus.Success)
                    {
                        // The session is stored only when the body reports Success.
                        _settings.UserInfo.UserId = response.Content?.UserId;
                        _settings.UserInfo.SessionId = response.Content?.Session;
                    }

                    if (response.Content?.StatusCode == RegisterKeyStatus.InvalidAccessToken)
                    {
                        // Starts a background token refresh without waiting for it. The response
                        // is still returned below.
                        _ = this.GetAppAccessToken(true);
                    }

                    // Any 2xx body is returned as success, whatever its status, so callers must
                    // check StatusCode themselves.
                    return Result<RegisterKeyResponse>.Success(response.Content);
                }
                return Result<RegisterKeyResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result<RegisterKeyResponse>.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Unregisters the current user's cryptographic key asynchronously.
        /// </summary>
        /// <remarks>Use this method to revoke access associated with the current user's key. After
        /// unregistering, the key can no longer be used for authentication or encryption until a new key is
        /// registered.</remarks>
        /// <returns>A task that represents the asynchronous operation. The task result contains a Result object indicating the
        /// outcome of the unregistration process.</returns>
        public async Task<Result> UnregisterKeyAsync()
        {
            try
            {
                // Email and key come from settings, so they must already be stored before this is
                // called.
                var appToken = await GetAppAccessToken();
                var unregisterKeyArgs = new UnregisterKeyArgs()
                {
                    AccessToken = appToken ?? "",
                    UserId = _settings.UserInfo.UserId,
                    Session = _settings.UserInfo.SessionId,
                    DeviceId = _settings.DeviceID,
                    Email = _settings.UserInfo.EmailId,
                    Key = _settings.UserInfo.RegistrationKey,
                    Reseller = _settings.Vendor
                };

                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                var response = await _loginApi.UnregisterKeyAsync(unregisterKeyArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    if (response.Content is { StatusCode: UnregisterResponseStatus.Success })
                    {
                        return Result.Success();
                    }
                    else
                    {
                        // The message is the enum name of the body status, not text from the
                        // server.
                        return Result.Failure((int)response.Content!.StatusCode, response.Content.StatusCode.ToString());
                    }
                }
                return Result.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Retrieves the status of the specified email asynchronously.
        /// </summary>
        /// <param name="email">The email address for which to retrieve information. Cannot be null or empty.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a <see
        /// cref="Result{EmailStatus}"/> with the email status if available.</returns>
        public async Task<Result<EmailStatus>> GetEmailInfoAsync(string email)
        {
            try
            {
                var appAccessToken = await GetAppAccessToken();
                var emailInfoArgs = new EmailInfoArgs()
                {
                    AccessToken = appAccessToken ?? "",
                    DeviceId = _settings.DeviceID,
                    Email = email
                };

                using CancellationTokenSource ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                IApiResponse<EmailInfoResponse> response = await _loginApi.GetEmailInfoAsync(emailInfoArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    // InvalidAccessToken starts a background refresh. The status is still returned
                    // as a successful value.
                    if (response.Content is { StatusCode: EmailStatus.InvalidAccessToken })
                    {
                        _ = this.GetAppAccessToken(true);
                    }
                    // Every body status, including error ones, is returned as a success value.
                    // Only HTTP failures and cancellation produce failures.
                    return Result<EmailStatus>.Success(response.Content.StatusCode);
                }
                return Result<EmailStatus>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result<EmailStatus>.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Authenticates a user using social authentication with the specified social user information.
        /// </summary>
        /// <param name="user">The social user credentials and profile information to use for authentication. Cannot be null.</param>
        /// <returns>A result containing the social authentication response if successful, or an error result if authentication
        /// fails or is cancelled.</returns>
        public async Task<Result<SocialAuthResponse>> SocialAuthAsync(SocialUser user)
        {
            try
            {
                var appAccessToken = await GetAppAccessToken();

                var authArgs = new SocialAuthArgs(user)
                {
                    AccessToken = appAccessToken ?? "",
                    DeviceId = _settings.DeviceID,
                    DeviceName = Environment.MachineName,
                };

                using CancellationTokenSource ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                IApiResponse<SocialAuthResponse> response = await _userApi.SocialAuthAsync(authArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    if (response.Content is { StatusCode: SocialAuthStatus.Success })
                    {
                        // The user and session IDs are saved only on Success, as in LoginAsync.
                        _settings.UserInfo.UserId = response.Content?.UserId;
                        _settings.UserInfo.SessionId = response.Content?.Session;
                        return Result<SocialAuthResponse>.Success(response.Content);
                    }
                    // As in UnregisterKeyAsync, the failure message is the status enum name.
                    return Result<SocialAuthResponse>.Failure((int)response.Content!.StatusCode, response.Content.StatusCode.ToString());
                }
                return Result<SocialAuthResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result<SocialAuthResponse>.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Resends the email verification message to the specified email address asynchronously.
        /// </summary>
        /// <param name="email">The email address to which the verification email will be resent. Cannot be null or empty.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a Result object indicating the outcome of the resend request.</returns>
        public async Task<Result> ResendEmailAsync(string email)
        {
            try
            {
                var appAccessToken = await GetAppAccessToken();

                var authArgs = new ResendEmailArgs()
                {
                    AccessToken = appAccessToken ?? "",
                    DeviceId = _settings.DeviceID,
                    Email = email.ToLower(),
                };

                using CancellationTokenSource ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                IApiResponse<ResendEmailResponse> response = await _loginApi.ResendEmailAsync(authArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    if (response.Content is { StatusCode: ResendEmailStatus.Success })
                    {
                        return Result<ResendEmailResponse>.Success(response.Content);
                    }
                    // A non-Success body status becomes a failure whose message is the enum name.
                    return Result<ResendEmailResponse>.Failure((int)response.Content!.StatusCode!, response.Content.StatusCode.ToString());
                }
                return Result<ResendEmailResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Resets the password for the account associated with the specified email address.
        /// </summary>
        /// <param name="email">The email address of the account to reset. Cannot be null or empty.</param>
        /// <returns>A task that represents the asynchronous password reset operation. The task result contains a <see
        /// cref="Result"/> indicating whether the operation succeeded.</returns>
        public async Task<Result> ResetPasswordAsync(string email)
        {
            try
            {
                var appAccessToken = await GetAppAccessToken();

                var authArgs = new ResetPasswordArgs()
                {
                    AccessToken = appAccessToken ?? "",
                    DeviceId = _settings.DeviceID,
                    Email = email.ToLower(),
                };

                using CancellationTokenSource ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                IApiResponse<ResetPasswordResponse> response = await _loginApi.ResetPasswordAsync(authArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    if (response.Content is { StatusCode: ResetPasswordStatus.Success })
                    {
                        return Result<ResetPasswordResponse>.Success(response.Content);
                    }
                    // A non-Success body status becomes a failure whose message is the enum name.
                    return Result<ResetPasswordResponse>.Failure((int)response.Content!.StatusCode!, response.Content.StatusCode.ToString());
                }
                return Result<ResetPasswordResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
            }
            catch (OperationCanceledException)
            {
                return Result.Failure((int)HttpStatusCode.ServiceUnavailable, "Request cancelled due to network disconnect");
            }
        }

        /// <summary>
        /// Attaches the user’s subscription context to this product instance and refreshes the subscription state.
        /// </summary>
        /// <param name="shouldAttach">
        /// Determines whether the subscription context should be attached to this product.
        /// </param>
        public async Task<Result<SubscriptionResponse?>> AttachSubscription(bool shouldAttach)
        {
            // With shouldAttach set to true, the subscription request also attaches the
            // subscription to this product.
            return await GetUserSubscriptionsAsync(shouldAttach);
        }

        /// <summary>
        /// Retrieves subscription information for the currently authenticated user asynchronously.
        /// </summary>
        /// <remarks>This method requires a valid application access token and user session. If the
        /// request is cancelled due to network disconnection, a failure result is returned. The result indicates
        /// success if the subscription data is available.</remarks>
        /// <param name="shouldAttach">Optional, determines whether subscription needs to be attached to the product and return in response</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains a <see
        /// cref="Result{SubscriptionResponse}"/> with subscription details if successful, or error information if the
        /// operation fails.</returns>
        private async Task<Result<SubscriptionResponse?>> GetUserSubscriptionsAsync(bool shouldAttach=false)
        {
            // Arguments come from Settings.Default rather than the injected _settings. The token
            // is the one already cached, and GetAppAccessToken is not called here. The arguments
            // are built before the try, so they are read even if the request is later cancelled.
            var subArgs = new SubscriptionRequest(Settings.Default.UserInfo.AppAccessToken, Settings.Default.DeviceID, Settings.Default.UserInfo.UserId, Settings.Default.UserInfo.SessionId, shouldAttach);
            try
            {
                using var ctsResp = CancellationTokenSource.CreateLinkedTokenSource(_networkCts.Token);
                IApiResponse<SubscriptionResponse> response = await _gdApi.GetSubscriptionAsync(subArgs, ctsResp.Token);
                if (response.IsSuccessStatusCode && response.Content != null)
                {
                    return Result<SubscriptionResponse>.Success(response.Content);
                }
                else
                {
                    return Result<SubscriptionResponse>.Failure((int)response.StatusCode, response.ReasonPhrase, response.Error);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation reports code 0 here, while every other method reports 503. This is
                // the same code that GetAccessToken uses for a swallowed exception.
                return Result<SubscriptionResponse>.Failure(0, "Request cancelled due to network disconnect", null);
            }
        }

        /// <summary>
        /// Represents the error response structure for login API calls.
        /// </summary>
        private class ApiErrorResponseLogin
        {
            /// <summary>
            /// The property names match the JSON fields of the login error body.
            /// </summary>
            [JsonPropertyName("status")]
            public int Status { get; set; }

            [JsonPropertyName("reason")]
            public string? Reason { get; set; }
        }
    }
}
