/*
 * Declares the asynchronous account operations a user service offers: profile lookup, password and
 * social login, sign-up, key registration and removal, email resend and status, password reset and
 * logout, each returning its outcome wrapped in a Result.
 */
using System.Threading.Tasks;
using Foundation.AccountApi;
using Foundation.Common;

namespace Foundation.Core.Abstraction;

public interface IUserService
{
	Task<Result<UserInfoResponse>> GetUserProfileAsync();

	Task<Result<LoginResponse>> LoginAsync(string username, string password);

	Task<Result<SocialAuthResponse>> SocialAuthAsync(SocialUser socialUser);

	Task<Result> SignUpAsync(string email, string password, string name);

	Task<Result<RegisterKeyResponse>> RegisterKeyAsync(string email, string key);

	Task<Result> ResendEmailAsync(string email);

	Task<Result> ResetPasswordAsync(string email);

	Task<Result> LogoutAsync();

	Task<Result> UnregisterKeyAsync();
	Task<Result<EmailStatus>> GetEmailInfoAsync(string email);
}
