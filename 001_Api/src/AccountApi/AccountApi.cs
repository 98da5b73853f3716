/*
 * Declares numeric status enums for account results and two Refit client interfaces for account
 * endpoints. Refit builds each client at runtime. Every method POSTs its argument object as the
 * request body and sends the fixed user-agent header declared on its interface. It returns an
 * IApiResponse that wraps the HTTP status and the deserialized content instead of throwing on an
 * error status. The optional CancellationToken is passed to the HTTP call, so a caller can abort a
 * pending request.
 */
using System.Threading.Tasks;
using Refit;
using Foundation.AccountApi;
using System.Threading;
using System.Text.Json.Serialization;
using Foundation.Api.Account.Models.ApiResponses;

namespace Foundation.AccountApi
{
    /// <summary>
    /// Casting an unlisted integer to this enum does not fail, so a code not named here becomes an
    /// unnamed EmailStatus value rather than UnknownError, which only 0 maps to.
    /// </summary>
    public enum EmailStatus
    {
        UnknownError = 0,
        InvalidAccessToken = 1001,
        EmailNotRegistered = 1005,
        EmailRegisteredWithoutPassword = 1011,
        EmailRegisteredWithGoogle = 1013,
        EmailRegisteredWithFacebook = 1014,
        EmailRegistered = 1015,
        EmailRegisteredWithMacPurchase = 1016,
        EmailRegisteredWithPurchase = 1017,
        ConnectionUnavailable = 1018

    }

    public enum LoginStatusCode
    {
        None = 0,
        Success = 1,
        InvalidAccessToken = 1001,
        IncorrectPassword = 1004
    }

    public enum LogoutStatus
    {
        None = 0,
        Success = 1,
        InvalidAccessToken = 1001,
        Error = 1008
    }

    public enum RegisterKeyStatus
    {
        Unknown = 0,
        Success = 1,
        InvalidEmail = 400,
        InvalidKey = 500,
        Blocked = 700,
        Refund = 800,
        InvalidAccessToken = 1001,
        Overdraft = 1200
    }

    public enum RegistrationState
    {
        Unregister = 0,
        Register = 1
    }

    public enum ResendEmailStatus
    {
        None = 0,
        Success = 1,
        UserNotFound = 1003
    }

    public enum ResetPasswordStatus
    {
        None = 0,
        Success = 1,
        UserNotFound = 1002
    }

    /// <summary>
    /// There are no explicit values, so Login is 0 and SignUp is 1, and reordering the members
    /// changes those numbers.
    /// </summary>
    public enum Screen
    {
        Login,
        SignUp
    }

    public enum SignUpStatus
    {
        Failed = 0,
        Success = 1,
        InvalidAccessToken = 1001,
        /// <summary>
        /// 1003 means PendingVerification here, InvalidEmail in SocialAuthStatus, UserNotFound in
        /// ResendEmailStatus and InvalidSessionId in UserInfoStatusCode, so a raw code has to be
        /// read against the enum of the endpoint that returned it.
        /// </summary>
        PendingVerification = 1003,
    }

    public enum SocialAuthStatus
    {
        None = 0,
        Success = 1,
        InvalidAccessToken = 1001,
        InvalidEmail = 1003
    }

    /// <summary>
    /// GooglePlus is 0 and Facebook is 1 by declaration order.
    /// </summary>
    public enum SocialMediaType
    {
        GooglePlus,
        Facebook
    }

    public enum TokenErrorCode
    {
        None = 0,
        InvalidSecretKey = 1006,
        AppIdIncorrect = 1007
    }

    public enum UnregisterResponseStatus
    {
        Failed = 0,
        Success = 1
    }

    /// <summary>
    /// None takes 0 implicitly, and the other values are explicit and not in numeric order. A
    /// member appended without a value would take the previous value plus one, which after
    /// InvalidPlatform is 1266.
    /// </summary>
    public enum UserInfoStatusCode
    {
        None,
        Success = 1,
        UserFound = 1002,
        AuthenticationFailed = 1001,
        InvalidSessionId = 1003,
        UserNotFound = 1005,
        InvalidProduct = 1104,
        InvalidDevice = 1022,
        DeviceAttachFailed = 1064,
        MissingFields = 1264,
        InvalidPlatform = 1265,
    }
    

    [Headers("user-agent: Boom3D-Windows-App")]
    public interface IUserApi
    {
        [Post("/users/appauthentication")]
        Task<IApiResponse<TokenResponse>> FetchAccessTokenAsync(TokenArgs args, CancellationToken cancellationToken = default);

        [Post("/users/userinfo")]
        Task<IApiResponse<UserInfoResponse>> FetchUserInfoAsync(UserInfoArgs args, CancellationToken cancellationToken = default);

        [Post("/users/sociallogin")]
        Task<IApiResponse<SocialAuthResponse>> SocialAuthAsync(SocialAuthArgs args, CancellationToken cancellationToken = default);

        [Post("/users/logout/")]
        Task<IApiResponse<LogoutResponse>> LogoutAsync(LogoutArgs args, CancellationToken cancellationToken = default);
    }

    [Headers("user-agent: Boom3D-Windows-App")]
    public interface ILoginApi
    {
        [Post("/users/login/")]
        Task<IApiResponse<LoginResponse>> LoginAsync(LoginArgs user, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike the /users routes, these three paths sit directly at the root of the client's
        /// base address.
        /// </summary>
        [Post("/registerwithkey")]
        Task<IApiResponse<RegisterKeyResponse>> RegisterKeyAsync(RegisterKeyArgs args, CancellationToken cancellationToken = default);

        [Post("/unregisterwithkey")]
        Task<IApiResponse<UnregisterKeyResponse>> UnregisterKeyAsync(UnregisterKeyArgs args, CancellationToken cancellationToken = default);

        [Post("/register/")]
        Task<IApiResponse<SignUpResponse>> SignUpAsync(SignUpArgs args, CancellationToken cancellationToken = default);

        [Post("/users/resend-email/")]
        Task<IApiResponse<ResendEmailResponse>> ResendEmailAsync(ResendEmailArgs args, CancellationToken cancellationToken = default);

        [Post("/users/forgot-password/")]
        Task<IApiResponse<ResetPasswordResponse>> ResetPasswordAsync(ResetPasswordArgs args, CancellationToken cancellationToken = default);

        [Post("/users/checkuser/")]
        Task<IApiResponse<EmailInfoResponse>> GetEmailInfoAsync(EmailInfoArgs args, CancellationToken cancellationToken = default);
    }
}
