/*
 * Mirrors the Java class com/appsflyer/AFInAppEventParameterName as a C# class of string
 * constants, each tagged with the Java static field it stands for. No state or methods are
 * involved: callers read the constants by name. An obsolete derived type lets code that still uses
 * the older type name reach the same values.
 */
using System;

namespace Com.Appsflyer {

	/// <summary>
	/// Constants are inherited for name lookup, so AFInAppEventParameterNameConsts.Price resolves
	/// to af_price just as the base name does. Each such use draws a compiler warning from the
	/// Obsolete attribute.
	/// </summary>
	[Obsolete("Use the 'AFInAppEventParameterName' type. This type will be removed in a future release.")]
	[global::Android.Runtime.Register ("com/appsflyer/AFInAppEventParameterName", DoNotGenerateAcw=true)]
	public abstract class AFInAppEventParameterNameConsts : AFInAppEventParameterName {
		/// <summary>
		/// With the class abstract and this constructor private, nothing can create an instance of
		/// this type or derive from it.
		/// </summary>
		private AFInAppEventParameterNameConsts ()
		{
		}
	}

	/// <summary>
	/// Register ties this type to the Java class name. DoNotGenerateAcw stops the Android build
	/// from emitting a Java wrapper class for it, as the Java class already exists in the bound
	/// library.
	/// </summary>
	[global::Android.Runtime.Register ("com/appsflyer/AFInAppEventParameterName", DoNotGenerateAcw=true)]
	public abstract class AFInAppEventParameterName : global::Java.Lang.Object
	{
		/// <summary>
		/// Register on a field records the Java field name, while the C# member is a const. Its
		/// value is copied into every calling assembly at compile time, so an edited value reaches
		/// callers only when they are rebuilt.
		/// </summary>
		[global::Android.Runtime.Register ("CLASS")]
		public const string Class = "af_class";

		[global::Android.Runtime.Register ("CONTENT_ID")]
		public const string ContentId = "af_content_id";

		[global::Android.Runtime.Register ("CONTENT_LIST")]
		public const string ContentList = "af_content_list";

		[global::Android.Runtime.Register ("CONTENT_TYPE")]
		public const string ContentType = "af_content_type";

		[global::Android.Runtime.Register ("CURRENCY")]
		public const string Currency = "af_currency";

		[global::Android.Runtime.Register ("CUSTOMER_USER_ID")]
		public const string CustomerUserId = "af_customer_user_id";

		[global::Android.Runtime.Register ("DATE_A")]
		public const string DateA = "af_date_a";

		[global::Android.Runtime.Register ("DATE_B")]
		public const string DateB = "af_date_b";

		[global::Android.Runtime.Register ("DESCRIPTION")]
		public const string Description = "af_description";

		[global::Android.Runtime.Register ("DESTINATION_A")]
		public const string DestinationA = "af_destination_a";

		[global::Android.Runtime.Register ("DESTINATION_B")]
		public const string DestinationB = "af_destination_b";

		[global::Android.Runtime.Register ("EVENT_END")]
		public const string EventEnd = "af_event_end";

		[global::Android.Runtime.Register ("EVENT_START")]
		public const string EventStart = "af_event_start";

		[global::Android.Runtime.Register ("LATITUDE")]
		public const string Latitude = "af_lat";

		[global::Android.Runtime.Register ("LEVEL")]
		public const string Level = "af_level";

		[global::Android.Runtime.Register ("LONGTITUDE")]
		public const string Longtitude = "af_long";

		[global::Android.Runtime.Register ("MAX_RATING_VALUE")]
		public const string MaxRatingValue = "af_max_rating_value";

		/// <summary>
		/// Members follow the Java field order, in which PARAM_10 sorts right after PARAM_1; the
		/// string values still run from af_param_1 to af_param_10.
		/// </summary>
		[global::Android.Runtime.Register ("PARAM_1")]
		public const string Param1 = "af_param_1";

		[global::Android.Runtime.Register ("PARAM_10")]
		public const string Param10 = "af_param_10";

		[global::Android.Runtime.Register ("PARAM_2")]
		public const string Param2 = "af_param_2";

		[global::Android.Runtime.Register ("PARAM_3")]
		public const string Param3 = "af_param_3";

		[global::Android.Runtime.Register ("PARAM_4")]
		public const string Param4 = "af_param_4";

		[global::Android.Runtime.Register ("PARAM_5")]
		public const string Param5 = "af_param_5";

		[global::Android.Runtime.Register ("PARAM_6")]
		public const string Param6 = "af_param_6";

		[global::Android.Runtime.Register ("PARAM_7")]
		public const string Param7 = "af_param_7";

		[global::Android.Runtime.Register ("PARAM_8")]
		public const string Param8 = "af_param_8";

		[global::Android.Runtime.Register ("PARAM_9")]
		public const string Param9 = "af_param_9";

		[global::Android.Runtime.Register ("PAYMENT_INFO_AVAILIBLE")]
		public const string PaymentInfoAvailible = "af_payment_info_available";

		[global::Android.Runtime.Register ("PRICE")]
		public const string Price = "af_price";

		[global::Android.Runtime.Register ("QUANTITY")]
		public const string Quantity = "af_quantity";

		[global::Android.Runtime.Register ("RATING_VALUE")]
		public const string RatingValue = "af_rating_value";

		[global::Android.Runtime.Register ("RECEIPT_ID")]
		public const string ReceiptId = "af_receipt_id";

		[global::Android.Runtime.Register ("REGSITRATION_METHOD")]
		public const string RegsitrationMethod = "af_registration_method";

		[global::Android.Runtime.Register ("REVENUE")]
		public const string Revenue = "af_revenue";

		[global::Android.Runtime.Register ("SCORE")]
		public const string Score = "af_score";

		[global::Android.Runtime.Register ("SEARCH_STRING")]
		public const string SearchString = "af_search_string";

		[global::Android.Runtime.Register ("SUCCESS")]
		public const string Success = "af_success";

		[global::Android.Runtime.Register ("VALIDATED")]
		public const string Validated = "af_validated";

		/// <summary>
		/// Because the class is abstract and this constructor is internal, assemblies outside this
		/// one can neither instantiate nor subclass the type. The obsolete subclass in this file
		/// still can.
		/// </summary>
		internal AFInAppEventParameterName ()
		{
		}
	}
}
