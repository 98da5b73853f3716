// Stand-in for the account (sign-in) server, the licence-key server and the pricing/subscription (billing) server.
// A plain sign-in service: sign-up stores the user, login checks the password or the last one-time code sent by mail
// (resend email, reset password), a login opens a session for the device, logout ends it. The licence-key server
// always refuses a key; the billing server answers unpaid (no subscription) unless a test sets subscriptions.
using System.Collections.Concurrent;
using Foundation.AccountApi;
using Foundation.Api;
using Foundation.Api.Account.Models.ApiArgs;
using Foundation.Api.Account.Models.ApiResponses;

namespace Foundation.Simulators.ApiServer;

public sealed class AccountRoutes
{
    private sealed class User
    {
        public string Id, Email, Name, Password, Source, Code, Created;
        public readonly ConcurrentDictionary<string, string> Sessions = new(); // session -> device id
        public List<Boom3Subscription> Subscriptions = [];
    }

    private readonly ConcurrentDictionary<string, User> _users = new(StringComparer.OrdinalIgnoreCase);
    private readonly ConcurrentDictionary<string, bool> _tokens = new();

    /// <summary>The one-time code last mailed to the user (what the user reads in the mail), or null.</summary>
    public string MailedCode(string email) => _users.TryGetValue(email, out var user) ? user.Code : null;

    /// <summary>Sets the subscriptions the billing server answers for the user (a test's own call; by default none).</summary>
    public void SetSubscriptions(string email, params Boom3Subscription[] subscriptions) => _users[email].Subscriptions = [.. subscriptions];

    private User ById(string id) => _users.Values.FirstOrDefault(u => u.Id == id);

    private bool Token(string token) => token != null && _tokens.ContainsKey(token);

    private static string NewId() => Guid.NewGuid().ToString("N");

    private static string NewCode() => Random.Shared.Next(100000, 1000000).ToString();

    private static string Open(User user, string deviceId)
    {
        var session = NewId();
        user.Sessions[session] = deviceId;
        return session;
    }

    private User Add(string email, string name, string password, string source) =>
        _users.GetOrAdd(email, _ => new User { Id = NewId(), Email = email, Name = name, Password = password, Source = source, Code = NewCode(), Created = DateTime.UtcNow.ToString("yyyy-MM-dd") });

    public ApiReply Handle(ApiRequest r) => (r.Method, r.Path) switch
    {
        ("POST", "/users/appauthentication") => AppToken(r.Read<TokenArgs>()),
        ("POST", "/register/") => SignUp(r.Read<SignUpArgs>()),
        ("POST", "/users/login/") => Login(r.Read<LoginArgs>()),
        ("POST", "/users/userinfo") => UserInfo(r.Read<UserInfoArgs>()),
        ("POST", "/users/logout/") => Logout(r.Read<LogoutArgs>()),
        ("POST", "/users/sociallogin") => Social(r.Read<SocialAuthArgs>()),
        ("POST", "/users/resend-email/") => Mail(r.Read<ResendEmailArgs>().Email)
            ? ApiReply.Ok(new ResendEmailResponse { StatusCode = ResendEmailStatus.Success })
            : ApiReply.Ok(new ResendEmailResponse { StatusCode = ResendEmailStatus.UserNotFound }),
        ("POST", "/users/forgot-password/") => Mail(r.Read<ResetPasswordArgs>().Email)
            ? ApiReply.Ok(new ResetPasswordResponse { StatusCode = ResetPasswordStatus.Success })
            : ApiReply.Ok(new ResetPasswordResponse { StatusCode = ResetPasswordStatus.UserNotFound }),
        ("POST", "/users/checkuser/") => EmailInfo(r.Read<EmailInfoArgs>()),
        // licence-key server: refuses every key
        ("POST", "/registerwithkey") => ApiReply.Ok(new RegisterKeyResponse { StatusCode = RegisterKeyStatus.InvalidKey }),
        ("POST", "/unregisterwithkey") => ApiReply.Ok(new UnregisterKeyResponse { StatusCode = UnregisterResponseStatus.Failed }),
        // billing server
        ("POST", "/api/paddle/v1/subscriptions") => Subscriptions(r.Read<SubscriptionRequest>()),
        _ => null
    };

    private ApiReply AppToken(TokenArgs args)
    {
        if (args.SecretKey != Constants.SecretKey)
            return ApiReply.Ok(new TokenResponse { StatusCode = TokenErrorCode.InvalidSecretKey, StatusMessage = "Invalid secret key" });
        if (args.AppId != Constants.AppId)
            return ApiReply.Ok(new TokenResponse { StatusCode = TokenErrorCode.AppIdIncorrect, StatusMessage = "App id incorrect" });
        var token = NewId();
        _tokens[token] = true;
        return ApiReply.Ok(new TokenResponse { StatusCode = TokenErrorCode.None, AccessToken = token });
    }

    private ApiReply SignUp(SignUpArgs args)
    {
        if (!Token(args.AccessToken))
            return ApiReply.Ok(new SignUpResponse { StatusCode = SignUpStatus.InvalidAccessToken, StatusMessage = "Invalid access token" });
        if (string.IsNullOrEmpty(args.Email) || string.IsNullOrEmpty(args.Password) || args.Password != args.ConfirmPassword)
            return ApiReply.Ok(new SignUpResponse { StatusCode = SignUpStatus.Failed, StatusMessage = "Email and matching passwords are required" });
        if (_users.ContainsKey(args.Email))
            return ApiReply.Ok(new SignUpResponse { StatusCode = SignUpStatus.Failed, StatusMessage = "Email already registered" });
        Add(args.Email, args.Name, args.Password, args.Source);
        return ApiReply.Ok(new SignUpResponse { StatusCode = SignUpStatus.PendingVerification, StatusMessage = "Verification mail sent" });
    }

    private ApiReply Login(LoginArgs args)
    {
        if (!Token(args.AccessToken))
            return ApiReply.Ok(new LoginResponse { StatusCode = LoginStatusCode.InvalidAccessToken, StatusMessage = "Invalid access token" });
        if (args.Email == null || !_users.TryGetValue(args.Email, out var user))
            return new ApiReply(404, new { status = (int)UserInfoStatusCode.UserNotFound, reason = "User not found" });
        var valid = args.OTP != null ? args.OTP == user.Code : user.Password != null && args.Password == user.Password;
        if (!valid)
            return ApiReply.Ok(new LoginResponse { StatusCode = LoginStatusCode.IncorrectPassword, StatusMessage = "Incorrect password" });
        if (args.OTP != null)
            user.Code = null;
        return ApiReply.Ok(new LoginResponse { StatusCode = LoginStatusCode.Success, UserId = user.Id, Session = Open(user, args.DeviceId) });
    }

    private ApiReply UserInfo(UserInfoArgs args)
    {
        if (!Token(args.AccessToken))
            return new ApiReply(401, new UserInfoResponse { StatusCode = UserInfoStatusCode.AuthenticationFailed, StatusMessage = "Invalid access token" });
        var user = ById(args.UserId);
        if (user == null)
            return new ApiReply(404, new UserInfoResponse { StatusCode = UserInfoStatusCode.UserNotFound, StatusMessage = "User not found" });
        if (args.Session == null || !user.Sessions.ContainsKey(args.Session))
            return new ApiReply(401, new UserInfoResponse { StatusCode = UserInfoStatusCode.InvalidSessionId, StatusMessage = "Invalid session" });
        return ApiReply.Ok(new UserInfoResponse { StatusCode = UserInfoStatusCode.UserFound, UserId = user.Id, Email = user.Email, Name = user.Name, Session = args.Session });
    }

    private ApiReply Logout(LogoutArgs args)
    {
        var user = ById(args.UserId);
        if (user == null)
            return new ApiReply(404, new LogoutResponse { StatusCode = LogoutStatusCode.NotFound, StatusMessage = "User not found" });
        if (args.Session == null || !user.Sessions.TryRemove(args.Session, out _))
            return new ApiReply(400, new LogoutResponse { StatusCode = LogoutStatusCode.AlreadyLoggedOut, StatusMessage = "Already logged out" });
        return ApiReply.Ok(new LogoutResponse { StatusCode = LogoutStatusCode.Success });
    }

    private ApiReply Social(SocialAuthArgs args)
    {
        if (!Token(args.AccessToken))
            return ApiReply.Ok(new SocialAuthResponse { StatusCode = SocialAuthStatus.InvalidAccessToken });
        if (string.IsNullOrEmpty(args.User?.Email))
            return ApiReply.Ok(new SocialAuthResponse { StatusCode = SocialAuthStatus.InvalidEmail });
        var user = Add(args.User.Email, args.User.Name, null, args.User.Type.ToString());
        return ApiReply.Ok(new SocialAuthResponse { StatusCode = SocialAuthStatus.Success, UserId = user.Id, Session = Open(user, args.DeviceId) });
    }

    private bool Mail(string email)
    {
        if (email == null || !_users.TryGetValue(email, out var user))
            return false;
        user.Code = NewCode();
        return true;
    }

    private ApiReply EmailInfo(EmailInfoArgs args)
    {
        if (!Token(args.AccessToken))
            return ApiReply.Ok(new EmailInfoResponse { StatusCode = EmailStatus.InvalidAccessToken });
        var status = args.Email == null || !_users.TryGetValue(args.Email, out var user) ? EmailStatus.EmailNotRegistered
            : user.Source == nameof(SocialMediaType.GooglePlus) ? EmailStatus.EmailRegisteredWithGoogle
            : user.Source == nameof(SocialMediaType.Facebook) ? EmailStatus.EmailRegisteredWithFacebook
            : EmailStatus.EmailRegistered;
        return ApiReply.Ok(new EmailInfoResponse { StatusCode = status });
    }

    private ApiReply Subscriptions(SubscriptionRequest request)
    {
        var user = ById(request.UserId);
        if (!Token(request.AccessToken) || user == null || request.Session == null || !user.Sessions.ContainsKey(request.Session))
            return new ApiReply(401, new { status = 401, reason = "Not signed in" });
        if (request.ShouldAttach)
        {
            user.Subscriptions = user.Subscriptions.Select(s =>
                (s.IsActive || s.IsTrial) && s.AttachedDevices.Count < s.DeviceLimit && s.AttachedDevices.All(d => d.DeviceId != request.DeviceId)
                    ? s with { AttachedDevices = [.. s.AttachedDevices, new AttachedDevice(request.DeviceId)] }
                    : s).ToList();
        }
        var devices = user.Sessions.Select(s => new Device(true, "windows", s.Key, s.Value, user.Created, null)).ToList();
        return ApiReply.Ok(new SubscriptionResponse(user.Email, user.Name, "********", "register", user.Id, user.Created, devices,
            user.Source, request.Dv, user.Id, user.Subscriptions, user.Created));
    }
}
