/*
 * Mirrors the Java class com/appsflyer/AFInAppEventType as C# string constants naming event types,
 * each tagged with the Java static field it stands for. The type holds no state, and an obsolete
 * subclass keeps the older type name resolving to the same constants.
 */
using System;

namespace Com.Appsflyer {

	/// <summary>
	/// Inherited constants make AFInAppEventTypeConsts.Purchase equal af_purchase, with a compiler
	/// warning on each use from the Obsolete attribute.
	/// </summary>
	[Obsolete("Use the 'AFInAppEventType' type. This type will be removed in a future release.")]
	[global::Android.Runtime.Register ("com/appsflyer/AFInAppEventType", DoNotGenerateAcw=true)]
	public abstract class AFInAppEventTypeConsts : AFInAppEventType {
		/// <summary>
		/// The constructor is private and the class is abstract, so the obsolete type can be
		/// neither instantiated nor subclassed.
		/// </summary>
		private AFInAppEventTypeConsts ()
		{
		}
	}

	[global::Android.Runtime.Register ("com/appsflyer/AFInAppEventType", DoNotGenerateAcw=true)]
	public abstract class AFInAppEventType : global::Java.Lang.Object
	{
		/// <summary>
		/// Each value is a const, copied into calling assemblies at compile time; after changing
		/// one, callers must be rebuilt to see it.
		/// </summary>
		[global::Android.Runtime.Register ("ACHIEVEMENT_UNLOCKED")]
		public const string AchievementUnlocked = "af_achievement_unlocked";

		[global::Android.Runtime.Register ("ADD_PAYMENT_INFO")]
		public const string AddPaymentInfo = "af_add_payment_info";

		[global::Android.Runtime.Register ("ADD_TO_CART")]
		public const string AddToCart = "af_add_to_cart";

		/// <summary>
		/// Callers pass on the string value, not the member name: AddToWishList yields
		/// af_add_to_wishlist and SpentCredit yields af_spent_credits.
		/// </summary>
		[global::Android.Runtime.Register ("ADD_TO_WISH_LIST")]
		public const string AddToWishList = "af_add_to_wishlist";

		[global::Android.Runtime.Register ("COMPLETE_REGISTRATION")]
		public const string CompleteRegistration = "af_complete_registration";

		[global::Android.Runtime.Register ("CONTENT_VIEW")]
		public const string ContentView = "af_content_view";

		[global::Android.Runtime.Register ("INITIATED_CHECKOUT")]
		public const string InitiatedCheckout = "af_initiated_checkout";

		[global::Android.Runtime.Register ("INVITE")]
		public const string Invite = "af_invite";

		[global::Android.Runtime.Register ("LEVEL_ACHIEVED")]
		public const string LevelAchieved = "af_level_achieved";

		[global::Android.Runtime.Register ("LOCATION_CHANGED")]
		public const string LocationChanged = "af_location_changed";

		[global::Android.Runtime.Register ("LOCATION_COORDINATES")]
		public const string LocationCoordinates = "af_location_coordinates";

		[global::Android.Runtime.Register ("LOGIN")]
		public const string Login = "af_login";

		[global::Android.Runtime.Register ("OPENED_FROM_PUSH_NOTIFICATION")]
		public const string OpenedFromPushNotification = "af_opened_from_push_notification";

		[global::Android.Runtime.Register ("ORDER_ID")]
		public const string OrderId = "af_order_id";

		[global::Android.Runtime.Register ("PURCHASE")]
		public const string Purchase = "af_purchase";

		[global::Android.Runtime.Register ("RATE")]
		public const string Rate = "af_rate";

		[global::Android.Runtime.Register ("RE_ENGAGE")]
		public const string ReEngage = "af_re_engage";

		[global::Android.Runtime.Register ("SEARCH")]
		public const string Search = "af_search";

		[global::Android.Runtime.Register ("SHARE")]
		public const string Share = "af_share";

		[global::Android.Runtime.Register ("SPENT_CREDIT")]
		public const string SpentCredit = "af_spent_credits";

		[global::Android.Runtime.Register ("TRAVEL_BOOKING")]
		public const string TravelBooking = "af_travel_booking";

		[global::Android.Runtime.Register ("TUTORIAL_COMPLETION")]
		public const string TutorialCompletion = "af_tutorial_completion";

		[global::Android.Runtime.Register ("UPDATE")]
		public const string Update = "af_update";

		/// <summary>
		/// Internal constructor: other assemblies can neither create nor derive from this abstract
		/// type.
		/// </summary>
		internal AFInAppEventType ()
		{
		}
	}
}
