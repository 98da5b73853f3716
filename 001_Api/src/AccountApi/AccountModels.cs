/*
 * Defines the JSON shapes of the account service calls. Each Args record is written by
 * System.Text.Json under the lower-case keys in its JsonPropertyName attributes, and each Response
 * record is read back from the reply. Every response carries a statuscode, which binds to a
 * per-call enum from its numeric value. TokenResponse returns an appaccesstoken value, and every
 * Args record except TokenArgs sends that same key. The login, key registration, social and user
 * info responses return userid and session, the keys that UserInfoArgs, LogoutArgs and
 * UnregisterKeyArgs send back.
 */
using System.Text.Json.Serialization;
using Foundation.Api.Account.Models.ApiResponses;

namespace Foundation.AccountApi
{
    /// <summary>
    /// Read from JSON as a number, so a reply of 1008 gives AlreadyLoggedOut. A number with no
    /// member here is kept as the raw value rather than rejected.
    /// </summary>
    public enum LogoutStatusCode
    {
        /// <summary>
        /// Zero is the enum default, so a reply with no statuscode leaves StatusCode at None.
        /// </summary>
        None = 0,
        Success = 1,
        InvalidAccessToken = 1001,
        NotFound = 1005,
        AlreadyLoggedOut = 1008
    }

    /// <summary>
    /// This is the only argument record without appaccesstoken. Its reply, TokenResponse, carries a
    /// value under that key.
    /// </summary>
    public record TokenArgs
    {
        [JsonPropertyName("secretkey")] public string SecretKey { get; set; }
        [JsonPropertyName("appid")] public string AppId { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("apptype")] public string AppType { get; set; }
        [JsonPropertyName("devicename")] public string DeviceName { get; set; }
    }

    /// <summary>
    /// As records, these compare by value, so two instances with equal fields are equal.
    /// </summary>
    public record TokenResponse
    {
        [JsonPropertyName("statuscode")] public TokenErrorCode StatusCode { get; set; }
        /// <summary>
        /// The property name does not have to match the wire key. Renaming StatusMessage leaves the
        /// JSON unchanged, but editing the attribute changes what is sent and read.
        /// </summary>
        [JsonPropertyName("message")] public string StatusMessage { get; set; }
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
    }

    public record UserInfoArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("session")] public string Session { get; set; }
        [JsonPropertyName("userid")] public string UserId { get; set; }
    }

    public record UserInfoResponse
    {
        [JsonPropertyName("statuscode")] public UserInfoStatusCode StatusCode { get; set; }
        [JsonPropertyName("message")] public string StatusMessage { get; set; }
        [JsonPropertyName("userid")] public string UserId { get; set; }
        /// <summary>
        /// emailid and username map to Email and Name here and in the other records, so code and
        /// wire names differ consistently.
        /// </summary>
        [JsonPropertyName("emailid")] public string Email { get; set; }
        [JsonPropertyName("username")] public string Name { get; set; }
        [JsonPropertyName("session")] public string Session { get; set; }
        /// <summary>
        /// JsonIgnore keeps this out of both serialization and deserialization, so it stays null
        /// after a reply is read until code sets it.
        /// </summary>
        [JsonIgnore] public string CurrentDeviceId { get; set; }
        /// <summary>
        /// This is likewise never read from the reply and is null until set in code.
        /// </summary>
        [JsonIgnore] public SubscriptionResponse Subscriptions { get; set; }
    }

    public record LoginArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("emailid")] public string Email { get; set; }
        [JsonPropertyName("password")] public string Password { get; set; }
        [JsonPropertyName("otp")] public string OTP { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("devicename")] public string DeviceName { get; set; }
        [JsonPropertyName("platform")] public string Platform { get; set; }
    }

    public record LoginResponse
    {
        [JsonPropertyName("statuscode")] public LoginStatusCode StatusCode { get; set; }
        [JsonPropertyName("message")] public string StatusMessage { get; set; }
        [JsonPropertyName("userid")] public string UserId { get; set; }
        [JsonPropertyName("session")] public string Session { get; set; }
    }

    public record SignUpArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("username")] public string Name { get; set; }
        [JsonPropertyName("emailid")] public string Email { get; set; }
        [JsonPropertyName("password")] public string Password { get; set; }
        /// <summary>
        /// Sent as given; nothing in this record compares it with Password.
        /// </summary>
        [JsonPropertyName("confirmpassword")] public string ConfirmPassword { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("devicename")] public string DeviceName { get; set; }
        [JsonPropertyName("source")] public string Source { get; set; }
        [JsonPropertyName("screen")] public string Screen { get; set; }
        [JsonPropertyName("redirecturl")] public string RedirectUrl { get; set; }
    }

    public record SignUpResponse
    {
        [JsonPropertyName("statuscode")] public SignUpStatus StatusCode { get; set; }
        [JsonPropertyName("message")] public string StatusMessage { get; set; }
    }

    public record LogoutArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("userid")] public string UserId { get; set; }
        [JsonPropertyName("session")] public string Session { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
    }

    public record LogoutResponse
    {
        /// <summary>
        /// A reply of 1001 reads as InvalidAccessToken.
        /// </summary>
        [JsonPropertyName("statuscode")] public LogoutStatusCode StatusCode { get; set; }
        [JsonPropertyName("message")] public string StatusMessage { get; set; }
    }

    public record RegisterKeyArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("emailid")] public string Email { get; set; }
        [JsonPropertyName("key")] public string Key { get; set; }
        [JsonPropertyName("username")] public string Name { get; set; }
        [JsonPropertyName("reseller")] public string Reseller { get; set; }
    }

    /// <summary>
    /// Unlike most responses, this one has no message field, so only the status code describes a
    /// failure.
    /// </summary>
    public record RegisterKeyResponse
    {
        [JsonPropertyName("statuscode")] public RegisterKeyStatus StatusCode { get; set; }
        [JsonPropertyName("userid")] public string UserId { get; set; }
        [JsonPropertyName("session")] public string Session { get; set; }
    }

    /// <summary>
    /// Sends the session identity (userid, session) together with the same emailid, key and
    /// reseller keys that RegisterKeyArgs uses.
    /// </summary>
    public record UnregisterKeyArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("userid")] public string UserId { get; set; }
        [JsonPropertyName("session")] public string Session { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("emailid")] public string Email { get; set; }
        [JsonPropertyName("key")] public string Key { get; set; }
        [JsonPropertyName("reseller")] public string Reseller { get; set; }
    }

    /// <summary>
    /// Only a status code comes back, as with EmailInfoResponse, ResendEmailResponse and
    /// ResetPasswordResponse.
    /// </summary>
    public record UnregisterKeyResponse
    {
        [JsonPropertyName("statuscode")] public UnregisterResponseStatus StatusCode { get; set; }
    }

    /// <summary>
    /// EmailInfoArgs, ResendEmailArgs and ResetPasswordArgs carry the same three fields and differ
    /// only in the response type paired with each.
    /// </summary>
    public record EmailInfoArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("emailid")] public string Email { get; set; }
    }

    public record EmailInfoResponse
    {
        [JsonPropertyName("statuscode")] public EmailStatus StatusCode { get; set; }
    }

    public record ResendEmailArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("emailid")] public string Email { get; set; }
    }

    public record ResendEmailResponse
    {
        [JsonPropertyName("statuscode")] public ResendEmailStatus StatusCode { get; set; }
    }

    public record ResetPasswordArgs
    {
        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("emailid")] public string Email { get; set; }
    }

    public record ResetPasswordResponse
    {
        [JsonPropertyName("statuscode")] public ResetPasswordStatus StatusCode { get; set; }
    }

    /// <summary>
    /// A user signed in with a social account (Google or Facebook).
    /// </summary>
    public record SocialUser(
        [property: JsonPropertyName("socialid")] string Id,
        [property: JsonPropertyName("emailid")] string Email,
        [property: JsonPropertyName("username")] string Name,
        [property: JsonPropertyName("socialtoken")] string Token,
        [property: JsonPropertyName("socialtype")] SocialMediaType Type);

    /// <summary>
    /// This is the only Args record with a constructor: the social user is fixed at creation, while
    /// the token and device fields are set afterwards.
    /// </summary>
    public record SocialAuthArgs
    {
        public SocialAuthArgs(SocialUser user)
        {
            User = user;
        }

        [JsonPropertyName("appaccesstoken")] public string AccessToken { get; set; }
        [JsonPropertyName("deviceid")] public string DeviceId { get; set; }
        [JsonPropertyName("devicename")] public string DeviceName { get; set; }
        /// <summary>
        /// Get-only, so only the constructor sets it. On serialization the SocialUser is written as
        /// a nested object under user, with its own socialid, emailid, username, socialtoken and
        /// socialtype keys.
        /// </summary>
        [JsonPropertyName("user")] public SocialUser User { get; }
    }

    public record SocialAuthResponse
    {
        [JsonPropertyName("statuscode")] public SocialAuthStatus StatusCode { get; set; }
        [JsonPropertyName("userid")] public string UserId { get; set; }
        [JsonPropertyName("session")] public string Session { get; set; }
    }
}
