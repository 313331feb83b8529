/*
 * Contract for the account session. It covers login by email, social token or receipt, anonymous
 * and email registration, linking and unlinking login methods, password recovery and changes,
 * avatar and profile updates, and local settings.
 */
using System;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Models;

namespace EvdaLor.Services
{
	public interface IUserService
	{
		int UserId { get; }
		bool IsLoggedIn { get; }

		/// <summary>
		/// Carries a bool argument each time the login state is raised as changed.
		/// </summary>
		event EventHandler<bool> LoginStateChanged;

		void Logout();

		Task<bool> CheckAuthAsync();

		Task<Response<bool>> LoginByReceipt();

		Task<Response<MyUserData>> AnonymusRegister();

		Task<Response<MyUserData>> RegisterAsync(string email, string password, DateTime birthday);

		Task<Response<MyUserData>> LoginAsync(string email, string password);

		Task<Response<MyUserData>> LoginAsync(string socialId, string socialToken, AuthType authType);

		Task<Response<MyUserData>> AttachLoginAsync(string socialId, string socialToken, AuthType authType);

		Task<Response<MyUserData>> AttachEmailLoginAsync(string email, string password);

		Task<Response> DetachLoginAsync(AuthType authType);

		/// <summary>
		/// First recovery step; the validate and update steps that follow both take a recovery id
		/// and the code.
		/// </summary>
		Task<Response<int>> PasswordRecoveryRequestAsync(string email);

		Task<Response> PasswordRecoveryValidateCodeAsync(int recoveryId, string code);

		Task<Response> PasswordRecoveryUpdatePasswordAsync(int recoveryId, string code, string password);

		Task<Response> ChangePasswordAsync(string oldPassword, string newPassword);

		Task<Response> ChangeEmailAsync(string email, string password);

		Task<Response> UpdateAvatar(AvatarSource source, byte[] avatar = null);

		/// <summary>
		/// Synchronous counterpart of GetUserDataAsync, whose needSync defaults to false.
		/// </summary>
		MyUserData GetMyData();

		Task<MyUserData> GetUserDataAsync(bool needSync = false);

		Task<DataWithErrors<MyUserData>> UpdateUserDataAsync(MyUserData data);

		UserSettings GetMySettings();

		void SaveMySettings(UserSettings settings);
	}
}
