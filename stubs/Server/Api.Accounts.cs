// Stands in for the EvdaLor backend: accounts and sessions (sayHello, registration, passwords and
// their recovery, email and social logins), the profile, avatar, badge and skin, the user's
// settings, the push subscription and the link to a game account.
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.API;
using Thrift.Collections;

namespace EvdaLor.Server
{
    public partial class BackendApi
    {
        #region Sign-in

        public SayHelloResponse sayHello(SayHelloRequest request)
        {
            CheckApiVersion(request.ClientDetails);
            var deviceId = request.DeviceDetails?.Id ?? "";
            UserRecord user;
            TokenRecord token;
            switch (request.Type)
            {
                case SayHelloRequestType.ANONYMOUS:
                    return Hello(null, null, deviceId);

                case SayHelloRequestType.ACCESS_TOKEN:
                    if (string.IsNullOrEmpty(request.AccessToken) || !store.Tokens.TryGetValue(request.AccessToken, out token))
                        return Refuse(SayHelloError.ACCESS_TOKEN_INVALID);
                    if (token.Revoked == Revocation.Replaced)
                        return Refuse(SayHelloError.ACCESS_TOKEN_REPLACED);
                    if (token.Revoked != Revocation.None)
                        return Refuse(SayHelloError.ACCESS_TOKEN_INVALID);
                    user = store.Users[token.UserId];
                    break;

                case SayHelloRequestType.SIGN_IN_EMAIL:
                    user = store.FindByEmail(request.Email);
                    if (user == null || !store.CheckPassword(user, request.Password))
                        return Refuse(SayHelloError.BAD_CREDENTIALS);
                    token = store.IssueToken(user, deviceId, Now);
                    break;

                case SayHelloRequestType.SOCIAL_NETWORK:
                    if (!request.__isset.socialNetwork || !SocialNetworkVouches(request.SocialNetwork, request.NetworkUserId, request.NetworkAccessToken))
                        return Refuse(SayHelloError.BAD_CREDENTIALS);
                    user = store.FindBySocial(request.SocialNetwork, request.NetworkUserId)
                           ?? RegisterSocial(request.SocialNetwork, request.NetworkUserId);
                    token = store.IssueToken(user, deviceId, Now);
                    break;

                case SayHelloRequestType.APPLE_RECEIPT:
                    var paid = string.IsNullOrEmpty(request.AppleReceipt) ? null : store.Transactions.Values
                        .FirstOrDefault(t => t.Status == PaymantTransactionStatus.Successful && t.ReceiptToken == request.AppleReceipt);
                    if (paid == null)
                        return Refuse(SayHelloError.BAD_CREDENTIALS);
                    user = store.Users[paid.UserId];
                    token = store.IssueToken(user, deviceId, Now);
                    break;

                default:
                    throw Fail(Error.INVALID_REQUEST, $"Unknown sayHello type {request.Type}");
            }
            return Hello(user, token, deviceId);
        }

        private static void CheckApiVersion(ClientDetails client)
        {
            if (client == null || client.ApiVersion != Store.ApiVersion)
                throw Fail(Error.INCORRECT_API_VERSION, $"This server speaks API version {Store.ApiVersion}");
        }

        private SayHelloResponse Hello(UserRecord user, TokenRecord token, string deviceId)
        {
            var session = store.OpenSession(user, token, deviceId);
            var response = new SayHelloResponse
            {
                Success = true,
                SessionId = session.Id,
                Profile = user == null ? GuestProfile() : ToMyProfile(user),
                Settings = new Settings { PublicImagesBaseUrl = PublicImagesBaseUrl, PrivateImagesBaseUrl = PrivateImagesBaseUrl },
                NotViewedSupportMessages = user == null ? 0 : store.Support.Values.Count(m => m.UserId == user.Id && m.Income && !m.Viewed),
            };
            if (token != null)
                response.AccessToken = new AccessToken { Token = token.Token };
            return response;
        }

        private static SayHelloResponse Refuse(SayHelloError error) => new SayHelloResponse { Success = false, Error = error };

        /// <summary>The social network's check of a login, standing in: both the network's user id and
        /// token are needed, and once the server has seen a token for an id (or the catalogue names
        /// one), only that token signs in as it.</summary>
        private bool SocialNetworkVouches(SocialNetwork network, string networkUserId, string networkToken)
        {
            if (string.IsNullOrWhiteSpace(networkUserId) || string.IsNullOrWhiteSpace(networkToken))
                return false;
            if (store.SocialTokens.TryGetValue((network, networkUserId), out var vouched) && vouched != networkToken)
                return false;
            store.SocialTokens[(network, networkUserId)] = networkToken;
            return true;
        }

        private UserRecord RegisterSocial(SocialNetwork network, string networkUserId)
        {
            var user = store.NewUser(Now);
            user.Social[network] = networkUserId;
            RecordRegistration(user);
            return user;
        }

        private void RecordRegistration(UserRecord user) =>
            store.AddFeed(user, FriendActionType.Registering, null, 0, FriendActionResultType.User, user.Id, Now,
                "joined EvdaLor", "присоединился(ась) к EvdaLor");

        public RegisterMeResponse registerMe(string sessionId, RegisterMeRequest request)
        {
            if (!Store.IsValidEmail(request.Email))
                return new RegisterMeResponse { Success = false, Error = RegisterMeError.INVALID_EMAIL };
            if (!Store.IsValidPassword(request.Password))
                return new RegisterMeResponse { Success = false, Error = RegisterMeError.INVALID_PASSWORD };
            DateTime? birthDate = null;
            if (!string.IsNullOrEmpty(request.BirthDate))
            {
                birthDate = Store.ParseDay(request.BirthDate);
                if (birthDate == null || birthDate > Now || birthDate < Now.AddYears(-120))
                    return new RegisterMeResponse { Success = false, Error = RegisterMeError.INVALID_BIRTHDATE };
            }
            if (store.FindByEmail(request.Email) != null)
                throw Fail(Error.EMAIL_ALREADY_IN_USE, "The email is already registered");
            var user = store.NewUser(Now);
            user.Email = request.Email.Trim();
            store.SetPassword(user, request.Password);
            user.BirthDate = birthDate;
            RecordRegistration(user);
            return new RegisterMeResponse { Success = true };
        }

        public RegisterAnonymousResponse registerAnonymous(string sessionId, RegisterAnonymousRequest request)
        {
            CheckApiVersion(request.ClientDetails);
            var user = store.NewUser(Now);
            user.Anonymous = true;
            var token = store.IssueToken(user, request.DeviceDetails?.Id ?? "", Now);
            return new RegisterAnonymousResponse { Profile = ToMyProfile(user), AccessToken = new AccessToken { Token = token.Token } };
        }

        #endregion

        #region Password and email

        public ChangePasswordResponse changePassword(string sessionId, int userId, ChangePasswordRequest request)
        {
            var user = RequireUser(sessionId, userId);
            if (!store.CheckPassword(user, request.OldPassword))
                return new ChangePasswordResponse { Success = false, Error = ChangePasswordError.INVALID_OLD_PASSWORD };
            if (!Store.IsValidPassword(request.NewPassword))
                return new ChangePasswordResponse { Success = false, Error = ChangePasswordError.INVALID_NEW_PASSWORD };
            store.SetPassword(user, request.NewPassword);
            // The other devices are signed out: their calls now get PASSWORD_HAS_BEEN_CHANGED.
            store.RevokeTokens(user, Revocation.PasswordChanged, FindSession(sessionId).Token);
            return new ChangePasswordResponse { Success = true };
        }

        public ChangeEmailResponse changeEmail(string sessionId, int userId, ChangeEmailRequest request)
        {
            var user = RequireUser(sessionId, userId);
            if (!store.CheckPassword(user, request.Password))
                return new ChangeEmailResponse { Success = false, Error = ChangeEmailError.INVALID_PASSWORD };
            if (!Store.IsValidEmail(request.Email))
                return new ChangeEmailResponse { Success = false, Error = ChangeEmailError.INVALID_EMAIL };
            var owner = store.FindByEmail(request.Email);
            if (owner != null && owner != user)
                return new ChangeEmailResponse { Success = false, Error = ChangeEmailError.EMAIL_IN_USE };
            user.Email = request.Email.Trim();
            return new ChangeEmailResponse { Success = true };
        }

        /// <summary>The code goes by "mail": the server's standard output and Store.Outbox.</summary>
        public PasswordRecoveryResponse requestPasswordRecovery(string sessionId, string email)
        {
            var user = store.FindByEmail(email);
            if (user == null)
                return new PasswordRecoveryResponse { Success = false, Error = PasswordRecoveryError.USER_NOT_FOUND };
            var recovery = new RecoveryRecord { Id = store.NextId(), UserId = user.Id, Code = store.NewCode(), ExpiresAt = Now.AddHours(1) };
            store.Recoveries.Add(recovery.Id, recovery);
            store.Mail(user.Email, "EvdaLor password recovery", $"recovery code {recovery.Code} (recovery id {recovery.Id})");
            return new PasswordRecoveryResponse { Success = true, RecoveryId = recovery.Id };
        }

        private RecoveryRecord ValidRecovery(int recoveryId, string code) =>
            store.Recoveries.TryGetValue(recoveryId, out var recovery) && !recovery.Used && recovery.ExpiresAt > Now
            && string.Equals(recovery.Code, code?.Trim(), StringComparison.Ordinal) ? recovery : null;

        public ValidateRecoveryCodeResponse validateRecoveryCode(string sessionId, ValidateRecoveryCodeRequest request) =>
            ValidRecovery(request.RecoveryId, request.Code) == null
                ? new ValidateRecoveryCodeResponse { Success = false, Error = ValidateRecoveryCodeError.INVALID_CODE }
                : new ValidateRecoveryCodeResponse { Success = true };

        public ResetLostPasswordResponse resetLostPassword(string sessionId, ResetLostPasswordRequest request)
        {
            var recovery = ValidRecovery(request.RecoveryId, request.Code);
            if (recovery == null)
                return new ResetLostPasswordResponse { Success = false, Error = ResetLostPasswordError.INVALID_CODE };
            if (!Store.IsValidPassword(request.Password))
                return new ResetLostPasswordResponse { Success = false, Error = ResetLostPasswordError.INVALID_PASSWORD };
            var user = store.Users[recovery.UserId];
            store.SetPassword(user, request.Password);
            recovery.Used = true;
            store.RevokeTokens(user, Revocation.PasswordChanged);
            return new ResetLostPasswordResponse { Success = true };
        }

        #endregion

        #region Logins attached to an account

        public AttachSocialProfileResponse attachSocialProfile(string sessionId, int userId, AttachSocialProfileRequest request)
        {
            var user = RequireUser(sessionId, userId);
            var owner = string.IsNullOrEmpty(request.NetworkUserId) ? null : store.FindBySocial(request.Network, request.NetworkUserId);
            if (owner != null && owner != user)
                return new AttachSocialProfileResponse { Success = false, Error = AttachSocialProfileError.IN_USE };
            if (!SocialNetworkVouches(request.Network, request.NetworkUserId, request.NetworkAccessToken))
                return new AttachSocialProfileResponse { Success = false, Error = AttachSocialProfileError.WRONG_CREDS };
            user.Social[request.Network] = request.NetworkUserId;
            user.Anonymous = false;
            return new AttachSocialProfileResponse { Success = true };
        }

        public DetachSocialProfileResponse detachSocialProfile(string sessionId, int userId, SocialNetwork network)
        {
            var user = RequireUser(sessionId, userId);
            if (!user.Social.ContainsKey(network))
                return new DetachSocialProfileResponse { Success = true };
            if (user.Email == null && user.Social.Count == 1)
                return new DetachSocialProfileResponse { Success = false, Error = DetachSocialProfileError.IMPOSSIBLE_DETACH_PRIMARY_PROFILE };
            user.Social.Remove(network);
            if (user.SocialAvatar && user.Social.Count == 0)
            {
                user.SocialAvatar = false;
                user.AvatarVersion++;
            }
            return new DetachSocialProfileResponse { Success = true };
        }

        public AttachEmailResponse attachEmail(string sessionId, int userId, AttachEmailRequest request)
        {
            var user = RequireUser(sessionId, userId);
            if (!Store.IsValidEmail(request.Email))
                return new AttachEmailResponse { Success = false, Error = AttachEmailError.INVALID_EMAIL };
            if (!Store.IsValidPassword(request.Password))
                return new AttachEmailResponse { Success = false, Error = AttachEmailError.INVALID_PASSWORD };
            var owner = store.FindByEmail(request.Email);
            if ((owner != null && owner != user) || (user.Email != null && owner != user))
                return new AttachEmailResponse { Success = false, Error = AttachEmailError.EMAIL_IN_USE };
            user.Email = request.Email.Trim();
            store.SetPassword(user, request.Password);
            user.Anonymous = false;
            return new AttachEmailResponse { Success = true };
        }

        #endregion

        #region Profile

        public MyProfile getMyProfile(string sessionId, int userId) => ToMyProfile(RequireUser(sessionId, userId));

        public UpdateProfileResponse updateProfile(string sessionId, int userId, UpdateProfileRequest request)
        {
            var user = RequireUser(sessionId, userId);
            UpdateProfileResponse Refused(UpdateProfileError error) =>
                new UpdateProfileResponse { Success = false, Error = error, Profile = ToMyProfile(user) };

            var nickname = request.__isset.nickname ? request.Nickname?.Trim() : null;
            if (!string.IsNullOrEmpty(nickname) && nickname != user.Nickname)
            {
                if (nickname.Length > 30)
                    return Refused(UpdateProfileError.INVALID_NICKNAME);
                if (store.Users.Values.Any(u => u != user && string.Equals(u.Nickname, nickname, StringComparison.OrdinalIgnoreCase)))
                    return Refused(UpdateProfileError.NICKNAME_IN_USE);
            }
            var email = request.__isset.email ? request.Email?.Trim() : null;
            if (!string.IsNullOrEmpty(email) && !string.Equals(email, user.Email, StringComparison.OrdinalIgnoreCase))
            {
                if (!Store.IsValidEmail(email))
                    throw Fail(Error.INVALID_REQUEST, "Invalid email");
                if (store.FindByEmail(email) != null)
                    return Refused(UpdateProfileError.EMAIL_IN_USE);
            }
            DateTime? birthDate = null;
            if (request.__isset.birthDate && !string.IsNullOrEmpty(request.BirthDate))
                birthDate = Store.ParseDay(request.BirthDate) ?? throw Fail(Error.INVALID_REQUEST, "The birth date goes as yyyy-MM-dd");

            if (!string.IsNullOrEmpty(nickname)) user.Nickname = nickname;
            if (!string.IsNullOrEmpty(email)) user.Email = email;
            if (birthDate.HasValue) user.BirthDate = birthDate;
            if (request.__isset.firstName) user.FirstName = Blank(request.FirstName);
            if (request.__isset.lastName) user.LastName = Blank(request.LastName);
            if (request.__isset.city) user.City = Blank(request.City);
            if (request.__isset.sex) user.Sex = request.Sex;
            return new UpdateProfileResponse { Success = true, Profile = ToMyProfile(user) };
        }

        private static string Blank(string value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

        public UpdateAvatarResponse updateAvatar(string sessionId, int userId, UpdateAvatarRequest request)
        {
            var user = RequireUser(sessionId, userId);
            if (request.__isset.avatarSource && request.AvatarSource == AvatarSource.SERVER)
            {
                if (user.Social.Count == 0)
                    throw Fail(Error.INVALID_REQUEST, "No social account to take the avatar from");
                user.Avatar = null;
                user.SocialAvatar = true;
            }
            else
            {
                if (!IsImage(request.Avatar))
                    throw Fail(Error.INVALID_REQUEST, "The avatar is not a PNG, JPEG or GIF image of up to 5 MB");
                user.Avatar = request.Avatar;
                user.SocialAvatar = false;
            }
            user.AvatarVersion++;
            return new UpdateAvatarResponse { AvatarOriginalImageUrl = AvatarUrl(user, "original"), AvatarSmallImageUrl = AvatarUrl(user, "small") };
        }

        private static bool IsImage(byte[] bytes) =>
            bytes != null && bytes.Length > 8 && bytes.Length <= 5 * 1024 * 1024 &&
            ((bytes[0] == 0x89 && bytes[1] == 0x50 && bytes[2] == 0x4E && bytes[3] == 0x47) ||
             (bytes[0] == 0xFF && bytes[1] == 0xD8) ||
             (bytes[0] == (byte)'G' && bytes[1] == (byte)'I' && bytes[2] == (byte)'F'));

        public THashSet<Badge> getBadges(string sessionId) => new THashSet<Badge>(store.Catalog.Badges.Select(ToBadge));

        public THashSet<Skin> getSkins(string sessionId) => new THashSet<Skin>(store.Catalog.Skins.Select(ToSkin));

        public void changeCurrentBadge(string sessionId, int userId, int badgeId)
        {
            var user = RequireUser(sessionId, userId);
            // The app's "no badge" choice goes as -1.
            user.BadgeId = CheckBadge(user, badgeId);
        }

        public void changeCurrentSkin(string sessionId, int userId, int skinId)
        {
            var user = RequireUser(sessionId, userId);
            if (!store.SkinsOf(user).Any(s => s.Id == skinId))
                throw Fail(Error.INVALID_REQUEST, $"Skin {skinId} is not available at the user's level");
            user.SkinId = skinId;
        }

        #endregion

        #region Settings and push

        public NewsletterSettings getNewsletterSettings(string sessionId, int userId) =>
            new NewsletterSettings { SendMonthlyUpdates = RequireUser(sessionId, userId).Newsletter };

        public NewsletterSettings updateNewsletterSettings(string sessionId, int userId, NewsletterSettings settings)
        {
            var user = RequireUser(sessionId, userId);
            if (settings.__isset.sendMonthlyUpdates)
                user.Newsletter = settings.SendMonthlyUpdates;
            return new NewsletterSettings { SendMonthlyUpdates = user.Newsletter };
        }

        public NotificationSettings getNotificationSettings(string sessionId, int userId) =>
            NotificationSettingsOf(RequireUser(sessionId, userId));

        public NotificationSettings updateNotificationSettings(string sessionId, int userId, NotificationSettings settings)
        {
            var user = RequireUser(sessionId, userId);
            var changes = settings.SeriesSubscriptions ?? new THashSet<SeriesSubscription>();
            foreach (var change in changes)
                FindSeries(change.LocalizedSeriesId);
            foreach (var change in changes)
                user.SeriesNotifications[change.LocalizedSeriesId] = change.IsEnabled;
            return NotificationSettingsOf(user);
        }

        private NotificationSettings NotificationSettingsOf(UserRecord user) => new NotificationSettings
        {
            SeriesSubscriptions = new THashSet<SeriesSubscription>(store.Series.Keys.Select(id =>
                new SeriesSubscription(id, user.SeriesNotifications.TryGetValue(id, out var on) && on))),
        };

        public void updatePushSubscription(string sessionId, UpdatePushSubscriptionRequest request)
        {
            var session = RequireSession(sessionId);
            session.PushToken = request.__isset.registrationToken ? request.RegistrationToken : null;
            session.PushEnabled = request.__isset.isEnabled && request.IsEnabled;
            var user = Viewer(sessionId);
            if (user != null)
            {
                user.PushToken = session.PushToken;
                user.PushEnabled = session.PushEnabled;
            }
        }

        #endregion

        #region Game account

        public GamePlayerInfo connectGameAccount(string sessionId, int userId, string code)
        {
            var user = RequireUser(sessionId, userId);
            var account = store.Catalog.GameAccounts.FirstOrDefault(a => string.Equals(a.Code, code?.Trim(), StringComparison.OrdinalIgnoreCase))
                          ?? throw Fail(Error.INVALID_ACTIVATION_CODE, "No game account has this code");
            if (store.Users.Values.Any(u => u != user && u.GameCode == account.Code))
                throw Fail(Error.BATTLE_IN_USE, "The game account is linked to another user");
            user.GameCode = account.Code;
            return GameInfo(user);
        }

        public GamePlayerInfo getGamePlayerInfo(string sessionId, int userId) => GameInfo(RequireUser(sessionId, userId));

        private GamePlayerInfo GameInfo(UserRecord user)
        {
            var account = store.Catalog.GameAccounts.FirstOrDefault(a => a.Code == user.GameCode);
            if (account == null)
                return new GamePlayerInfo { IsConnected = false, Level = 0, EnergyIsFull = false };
            return new GamePlayerInfo { IsConnected = true, Nickname = account.Nickname ?? "", Level = account.Level, EnergyIsFull = account.EnergyIsFull };
        }

        #endregion
    }
}
