/*
 * Drives UserService against the fixture's account server. It covers sign-up, login by password
 * and by one-time code, social login, e-mail status, password reset, logout, device removal,
 * licence keys and subscriptions. The service writes session details into the shared
 * Settings.Default, and later calls such as GetUserProfileAsync use that stored session. Within a
 * test, a login must therefore come before the profile and device calls. Every test signs up with
 * a new random address, so tests don't collide on the shared server. Failures come back as
 * Error.Code values that match the status enums.
 */
using Foundation.AccountApi;
using Foundation.Api.Account.Models.ApiResponses;
using Foundation.Core.Services;
using Xunit;

namespace Foundation.Core.Tests.Api;

[Collection("Api")]
public class UserServiceTests(ApiFixture fixture)
{
    /// <summary>
    /// The service is given Settings.Default, so login results land in the same static object that
    /// the assertions read.
    /// </summary>
    private readonly UserService _service = new(new ApiProvider(), Settings.Default);

    /// <summary>
    /// A GUID in "N" format is 32 hex digits without dashes, so each address is unique. Sign-up
    /// must succeed, or the calling test stops here.
    /// </summary>
    private async Task<string> SignUpAsync(string password = "secret-pass")
    {
        var email = $"{Guid.NewGuid():N}@example.com";
        Assert.True((await _service.SignUpAsync(email, password, "Ann")).IsSuccess);
        return email;
    }

    [Fact]
    public async Task SignUpThenLogInAndReadTheUnpaidProfile()
    {
        var email = await SignUpAsync();

        var login = await _service.LoginAsync(email, "secret-pass");
        var profile = await _service.GetUserProfileAsync();

        Assert.True(login.IsSuccess);
        // A successful login stores the returned user id in Settings.Default.UserInfo.
        Assert.Equal(login.Value.UserId, Settings.Default.UserInfo.UserId);
        Assert.True(profile.IsSuccess);
        Assert.Equal(email, profile.Value.Email);
        // The profile reports the device id held in Settings.Default, which is device-1 here. The
        // device-removal test sets it back to device-1 after switching it.
        Assert.Equal("device-1", profile.Value.CurrentDeviceId);
        Assert.Empty(profile.Value.Subscriptions.Boom3Subscriptions);
        // Signing up again with an address already in use fails, even with a different password
        // and name.
        Assert.False((await _service.SignUpAsync(email, "other-pass", "Bob")).IsSuccess);
    }

    [Fact]
    public async Task LogInWithTheMailedOneTimeCodeOnce()
    {
        var email = await SignUpAsync();
        Assert.True((await _service.ResendEmailAsync(email)).IsSuccess);
        // MailedCode reads the code the server would have mailed, so the test can log in without a
        // real mailbox.
        var code = fixture.Server.Account.MailedCode(email);

        Assert.True((await _service.LoginAsync(email, code)).IsSuccess);
        // The code works only once. A second use is reported as IncorrectPassword.
        Assert.Equal((int)LoginStatusCode.IncorrectPassword, (await _service.LoginAsync(email, code)).Error.Code);
    }

    [Fact]
    public async Task WrongPasswordAndUnknownEmailFail()
    {
        var email = await SignUpAsync();

        var wrong = await _service.LoginAsync(email, "wrong-pass");
        var unknown = await _service.LoginAsync("nobody@example.com", "secret-pass");

        Assert.Equal((int)LoginStatusCode.IncorrectPassword, wrong.Error.Code);
        // An unknown address gives UserNotFound with its own message, not IncorrectPassword, so
        // the two failures can be told apart.
        Assert.Equal((int)UserInfoStatusCode.UserNotFound, unknown.Error.Code);
        Assert.Equal("User not found", unknown.Error.Message);
    }

    [Fact]
    public async Task SocialLoginOpensASession()
    {
        var email = $"{Guid.NewGuid():N}@example.com";

        // A Google-type social login with an unused address registers that address and opens a
        // session, whose id lands in Settings.Default.UserInfo.SessionId.
        var result = await _service.SocialAuthAsync(new SocialUser("g-1", email, "Ann", "google-token", SocialMediaType.GooglePlus));

        Assert.True(result.IsSuccess);
        Assert.Equal(result.Value.Session, Settings.Default.UserInfo.SessionId);
        Assert.Equal(EmailStatus.EmailRegisteredWithGoogle, (await _service.GetEmailInfoAsync(email)).Value);
        Assert.True((await _service.GetUserProfileAsync()).IsSuccess);
    }

    [Fact]
    public async Task EmailInfoTellsRegisteredFromUnknown()
    {
        var email = await SignUpAsync();

        Assert.Equal(EmailStatus.EmailRegistered, (await _service.GetEmailInfoAsync(email)).Value);
        Assert.Equal(EmailStatus.EmailNotRegistered, (await _service.GetEmailInfoAsync("nobody@example.com")).Value);
    }

    [Fact]
    public async Task ResetPasswordAndResendEmailAnswerForStoredUsersOnly()
    {
        var email = await SignUpAsync();

        Assert.True((await _service.ResetPasswordAsync(email)).IsSuccess);
        // Reset mails a one-time code, and that code is accepted for login.
        Assert.True((await _service.LoginAsync(email, fixture.Server.Account.MailedCode(email))).IsSuccess);
        Assert.Equal((int)ResetPasswordStatus.UserNotFound, (await _service.ResetPasswordAsync("nobody@example.com")).Error.Code);
        Assert.Equal((int)ResendEmailStatus.UserNotFound, (await _service.ResendEmailAsync("nobody@example.com")).Error.Code);
    }

    [Fact]
    public async Task LogOutEndsTheSessionAndTwiceIsFine()
    {
        var email = await SignUpAsync();
        await _service.LoginAsync(email, "secret-pass");

        // After logout, the profile call fails with InvalidSessionId. Logging out again still
        // succeeds.
        Assert.True((await _service.LogoutAsync()).IsSuccess);
        Assert.Equal((int)UserInfoStatusCode.InvalidSessionId, (await _service.GetUserProfileAsync()).Error.Code);
        Assert.True((await _service.LogoutAsync()).IsSuccess);
    }

    [Fact]
    public async Task RemoveDeviceEndsTheOtherDevicesSession()
    {
        var email = await SignUpAsync();
        // Changing DeviceID before each login makes the server see two devices on one account. The
        // result of the first login is kept in other for the removal call.
        Settings.Default.DeviceID = "device-2";
        var other = (await _service.LoginAsync(email, "secret-pass")).Value;
        Settings.Default.DeviceID = "device-1";
        await _service.LoginAsync(email, "secret-pass");
        Assert.Equal(2, (await _service.GetUserProfileAsync()).Value.Subscriptions.Devices.Count);

        // The removal uses the app access token of the current device-1 session, together with the
        // user id and session of the device-2 login.
        var removed = await _service.RemoveDeviceAsync("device-2", Settings.Default.UserInfo.AppAccessToken, other.UserId, other.Session);

        Assert.True(removed.IsSuccess);
        var devices = (await _service.GetUserProfileAsync()).Value.Subscriptions.Devices;
        Assert.Equal("device-1", Assert.Single(devices).Deviceid);
    }

    [Fact]
    public async Task LicenceKeyIsRefused()
    {
        var email = await SignUpAsync();
        await _service.LoginAsync(email, "secret-pass");
        var userId = Settings.Default.UserInfo.UserId;

        // The fixture rejects any key: the call itself succeeds, but its StatusCode is InvalidKey.
        // The stored user id stays the same, and unregistering fails.
        var register = await _service.RegisterKeyAsync(email, "AAAA-BBBB-CCCC-DDDD");
        var unregister = await _service.UnregisterKeyAsync();

        Assert.Equal(RegisterKeyStatus.InvalidKey, register.Value.StatusCode);
        Assert.Equal(userId, Settings.Default.UserInfo.UserId);
        Assert.False(unregister.IsSuccess);
    }

    [Fact]
    public async Task AttachSubscriptionIsUnpaidUnlessTheTestSetsOne()
    {
        var email = await SignUpAsync();
        await _service.LoginAsync(email, "secret-pass");
        Assert.Empty((await _service.AttachSubscription(true)).Value.Boom3Subscriptions);

        // SetSubscriptions gives this account one active subscription ending in 2099. The next
        // attach reports that subscription bound to the current device.
        fixture.Server.Account.SetSubscriptions(email, Subscription("active", "2099-01-01"));
        var subscription = Assert.Single((await _service.AttachSubscription(true)).Value.Boom3Subscriptions);

        Assert.True(subscription.IsActive);
        Assert.Equal("device-1", Assert.Single(subscription.AttachedDevices).DeviceId);
    }

    /// <summary>
    /// Rows: active with a past date is not expired; cancelled with a future date is not expired;
    /// cancelled or paused with a past date is expired.
    /// </summary>
    [Theory]
    [InlineData("active", "2000-01-01", false)]
    [InlineData("cancelled", "2099-01-01", false)]
    [InlineData("cancelled", "2000-01-01", true)]
    [InlineData("paused", "2000-01-01", true)]
    public void SubscriptionExpiresOnlyAfterCancelOrPauseDate(string status, string date, bool expired)
    {
        Assert.Equal(expired, Subscription(status, date).IsExpired);
    }

    /// <summary>
    /// Only status and date vary. The other arguments are fixed, so only those two affect IsExpired
    /// in the theory.
    /// </summary>
    private static Boom3Subscription Subscription(string status, string date) =>
        new(null, "plan", status, 2, [], date, null, "sub-1", null, "Yearly", null, null, false);
}
