/*
 * Names in-app notifications as string constants so senders and subscribers share one key; every
 * value matches its constant's name except InvalidAccessPasswordChanged, whose value adds the word
 * Token.
 */
namespace EvdaLor.Const
{
	public class Messages
	{
		/// <summary>
		/// Values must stay distinct, since two events with the same string would look the same to
		/// subscribers.
		/// </summary>
		public const string NeedSendLog = "NeedSendLog";
		public const string AppSuspended = "AppSuspended";
		public const string AppResumed = "AppResumed";
		public const string AppStarted = "AppStarted";
		public const string UserSettingsChanged = "UserSettingsChanged";
		public const string LowDiskSpace = "LowDiskSpace";
		public const string InvalidAccessToken = "InvalidAccessToken";
		public const string InvalidAccessPasswordChanged = "InvalidAccessTokenPasswordChanged";
		public const string InvalidAccessTokenDeviceLimit = "InvalidAccessTokenDeviceLimit";
		public const string InvalidAccessTokenDeviceDetached = "InvalidAccessTokenDeviceDetached";
		public const string IncorrectApiVersion = "IncorrectApiVersion";
		public const string LockUI = "LockUI";
		public const string UnlockUI = "UnlockUI";
		public const string UserDataUpdated = "UserDataUpdated";
		public const string NeedHideKeyboard = "NeedHideKeyboard";
		public const string NotificationSingle = "NotificationSingle";
		public const string NotificationRegister = "NotificationRegister";
        /// <summary>
        /// The value keeps the spelling of the name, so a subscriber using a corrected spelling
        /// would not match.
        /// </summary>
        public const string HasNewSupprotMessages = "HasNewSupprotMessages";
        public const string AvatarChanged = "AvatarChanged";
        public const string SubscriptionsExpired = "SubscriptionsExpired";
        public const string SubscriptionStateChanged = "SubscriptionStateChanged";
	}
}
