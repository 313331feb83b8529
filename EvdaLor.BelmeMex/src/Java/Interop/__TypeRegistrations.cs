/*
 * Turns Java class names from ten VK SDK packages into managed binding types for the Java interop
 * type manager. RegisterPackages gives the type manager the package names along with one lookup
 * delegate per package, paired by position. When the type manager needs the managed type for a
 * Java class in one of those packages, that package's delegate builds its name table on first use
 * and keeps it in a static field. The delegate then passes the table and the class name to Lookup,
 * which resolves the matching managed name through reflection. A class that is not in its
 * package's table gives null.
 */
using System;
using Android.Runtime;
namespace Java.Interop {
	/// <summary>
	/// Has only static state. Every member is reached through RegisterPackages or the delegates it
	/// registers.
	/// </summary>
	internal class __TypeRegistrations
{
/// <summary>
/// Each of these fields holds the name table for one registered package. A field stays null until
/// its package's lookup method first runs, and the table is then reused for every later lookup in
/// that package. The entries are hard-coded, so binding another class means adding its
/// "java:managed" string to the matching array.
/// </summary>
static string[] package_com_vk_sdk_mappings;
static string[] package_com_vk_sdk_api_mappings;
static string[] package_com_vk_sdk_api_docs_mappings;
static string[] package_com_vk_sdk_api_httpClient_mappings;
static string[] package_com_vk_sdk_api_methods_mappings;
static string[] package_com_vk_sdk_api_model_mappings;
static string[] package_com_vk_sdk_api_photo_mappings;
static string[] package_com_vk_sdk_dialogs_mappings;
static string[] package_com_vk_sdk_payments_mappings;
static string[] package_com_vk_sdk_util_mappings;

	/// <summary>
	/// Must run before the type manager is asked about any class in these packages, because until
	/// then it has no delegate to consult for them.
	/// </summary>
	public static void RegisterPackages ()
	{
		// The package array and the delegate array are written in the same order. The first
		// package, "com/vk/sdk", goes with lookup_com_vk_sdk_package, and the last,
		// "com/vk/sdk/util", goes with lookup_com_vk_sdk_util_package. Adding, removing or
		// reordering a package means changing both arrays at the same position, or a class would
		// be searched for in another package's table. Package names use '/' separators, the same
		// form as the Java half of each table entry.
		TypeManager.RegisterPackages(new string[]{"com/vk/sdk", "com/vk/sdk/api", "com/vk/sdk/api/docs", "com/vk/sdk/api/httpClient", "com/vk/sdk/api/methods", "com/vk/sdk/api/model", "com/vk/sdk/api/photo", "com/vk/sdk/dialogs", "com/vk/sdk/payments", "com/vk/sdk/util"}, new Converter<string, Type>[]{new Converter<string,Type> (lookup_com_vk_sdk_package), new Converter<string,Type> (lookup_com_vk_sdk_api_package), new Converter<string,Type> (lookup_com_vk_sdk_api_docs_package), new Converter<string,Type> (lookup_com_vk_sdk_api_httpClient_package), new Converter<string,Type> (lookup_com_vk_sdk_api_methods_package), new Converter<string,Type> (lookup_com_vk_sdk_api_model_package), new Converter<string,Type> (lookup_com_vk_sdk_api_photo_package), new Converter<string,Type> (lookup_com_vk_sdk_dialogs_package), new Converter<string,Type> (lookup_com_vk_sdk_payments_package), new Converter<string,Type> (lookup_com_vk_sdk_util_package)});
	}

	/// <summary>
	/// Each mapping entry has the form "java/slash/Name:Managed.Name". Java nested classes use '$'
	/// and their managed counterparts use '/', for example "com/vk/sdk/VKSdk$LoginState" maps to
	/// "BelmeMex.VKSdk/LoginState". Null means the class isn't in this table.
	/// </summary>
	static Type Lookup (string[] mappings, string javaType)
	{
		// Matches javaType against the Java half of the entries and gives back the managed half,
		// or null when no entry matches.
		var t = TypeManager.LookupTypeMapping (mappings, javaType);
		// Returning early keeps a null name away from Type.GetType, which throws
		// ArgumentNullException for a null argument rather than returning null.
		if (t == null)
			return null;
		// The name carries no assembly qualifier, so Type.GetType searches only the calling
		// assembly and the core library. A managed name that resolves in neither gives null here,
		// not an exception.
		return Type.GetType (t);
	}

	static Type lookup_com_vk_sdk_package (string klass)
	{
		// A null field means the table has not been built yet. Building it here rather than in a
		// static initializer means a package's strings are created only when a class from that
		// package is first looked up.
		if (package_com_vk_sdk_mappings == null) {
			// Nested Java classes keep their outer class. For example,
			// "com/vk/sdk/VKServiceActivity$VKServiceType" maps to the nested managed type
			// VKServiceType inside BelmeMex.VKServiceActivity.
			package_com_vk_sdk_mappings = new string[]{"com/vk/sdk/BuildConfig:BelmeMex.BuildConfig", "com/vk/sdk/VKAccessToken:BelmeMex.VKAccessToken", "com/vk/sdk/VKAccessTokenTracker:BelmeMex.VKAccessTokenTracker", "com/vk/sdk/VKObject:BelmeMex.VKObject", "com/vk/sdk/VKScope:BelmeMex.VKScope", "com/vk/sdk/VKSdk:BelmeMex.VKSdk", "com/vk/sdk/VKSdk$CheckTokenResult:BelmeMex.VKSdk/CheckTokenResult", "com/vk/sdk/VKSdk$LoginState:BelmeMex.VKSdk/LoginState", "com/vk/sdk/VKSdkVersion:BelmeMex.VKSdkVersion", "com/vk/sdk/VKServiceActivity:BelmeMex.VKServiceActivity", "com/vk/sdk/VKServiceActivity$VKServiceType:BelmeMex.VKServiceActivity/VKServiceType", "com/vk/sdk/VKUIHelper:BelmeMex.VKUIHelper", "com/vk/sdk/WebView:BelmeMex.WebView"};
		}
		// The class name reaches Lookup unchanged and is compared against the Java half of each
		// entry in the table built above.
		return Lookup (package_com_vk_sdk_mappings, klass);
	}

	static Type lookup_com_vk_sdk_api_package (string klass)
	{
		if (package_com_vk_sdk_api_mappings == null) {
			// The Java package "com/vk/sdk/api" corresponds to the managed namespace BelmeMex.API,
			// so managed names can't be derived from Java paths and each one must be listed. The
			// same simple name can appear under two outer classes: "VKApiConst$VKProgressType" and
			// "VKRequest$VKProgressType" map to different managed types. Nesting can go two levels
			// deep, as in "VKUploadBase$VKUploadOperation$VKUploadRequestListener".
			package_com_vk_sdk_api_mappings = new string[]{"com/vk/sdk/api/VKApi:BelmeMex.API.VKApi", "com/vk/sdk/api/VKApiConst:BelmeMex.API.VKApiConst", "com/vk/sdk/api/VKApiConst$VKProgressType:BelmeMex.API.VKApiConst/VKProgressType", "com/vk/sdk/api/VKBatchRequest:BelmeMex.API.VKBatchRequest", "com/vk/sdk/api/VKBatchRequest$VKBatchRequestListener:BelmeMex.API.VKBatchRequest/VKBatchRequestListener", "com/vk/sdk/api/VKDefaultParser:BelmeMex.API.VKDefaultParser", "com/vk/sdk/api/VKError:BelmeMex.API.VKError", "com/vk/sdk/api/VKParameters:BelmeMex.API.VKParameters", "com/vk/sdk/api/VKParser:BelmeMex.API.VKParser", "com/vk/sdk/api/VKRequest:BelmeMex.API.VKRequest", "com/vk/sdk/api/VKRequest$HttpMethod:BelmeMex.API.VKRequest/HttpMethod", "com/vk/sdk/api/VKRequest$VKProgressType:BelmeMex.API.VKRequest/VKProgressType", "com/vk/sdk/api/VKRequest$VKRequestListener:BelmeMex.API.VKRequest/VKRequestListener", "com/vk/sdk/api/VKResponse:BelmeMex.API.VKResponse", "com/vk/sdk/api/VKUploadBase:BelmeMex.API.VKUploadBase", "com/vk/sdk/api/VKUploadBase$VKUploadOperation:BelmeMex.API.VKUploadBase/VKUploadOperation", "com/vk/sdk/api/VKUploadBase$VKUploadOperation$VKUploadRequestListener:BelmeMex.API.VKUploadBase/VKUploadOperation/VKUploadRequestListener"};
		}
		// Classes from this package that are absent from the table, such as any class added on the
		// Java side later, come back as null.
		return Lookup (package_com_vk_sdk_api_mappings, klass);
	}

	static Type lookup_com_vk_sdk_api_docs_package (string klass)
	{
		if (package_com_vk_sdk_api_docs_mappings == null) {
			// Three upload request classes, all mapped into the BelmeMex.API.Docs namespace.
			package_com_vk_sdk_api_docs_mappings = new string[]{"com/vk/sdk/api/docs/VKUploadDocBase:BelmeMex.API.Docs.VKUploadDocBase", "com/vk/sdk/api/docs/VKUploadDocRequest:BelmeMex.API.Docs.VKUploadDocRequest", "com/vk/sdk/api/docs/VKUploadWallDocRequest:BelmeMex.API.Docs.VKUploadWallDocRequest"};
		}
		return Lookup (package_com_vk_sdk_api_docs_mappings, klass);
	}

	static Type lookup_com_vk_sdk_api_httpClient_package (string klass)
	{
		if (package_com_vk_sdk_api_httpClient_mappings == null) {
			// The Java segment "httpClient" appears as "HTTPClient" in the managed names, so a new
			// entry has to copy the managed spelling used here rather than rebuild it from the
			// Java path.
			package_com_vk_sdk_api_httpClient_mappings = new string[]{"com/vk/sdk/api/httpClient/VKAbstractOperation:BelmeMex.API.HTTPClient.VKAbstractOperation", "com/vk/sdk/api/httpClient/VKAbstractOperation$VKAbstractCompleteListener:BelmeMex.API.HTTPClient.VKAbstractOperation/VKAbstractCompleteListener", "com/vk/sdk/api/httpClient/VKAbstractOperation$VKOperationState:BelmeMex.API.HTTPClient.VKAbstractOperation/VKOperationState", "com/vk/sdk/api/httpClient/VKHttpClient:BelmeMex.API.HTTPClient.VKHttpClient", "com/vk/sdk/api/httpClient/VKHttpClient$VKHTTPRequest:BelmeMex.API.HTTPClient.VKHttpClient/VKHTTPRequest", "com/vk/sdk/api/httpClient/VKHttpClient$VKHttpResponse:BelmeMex.API.HTTPClient.VKHttpClient/VKHttpResponse", "com/vk/sdk/api/httpClient/VKHttpOperation:BelmeMex.API.HTTPClient.VKHttpOperation", "com/vk/sdk/api/httpClient/VKImageOperation:BelmeMex.API.HTTPClient.VKImageOperation", "com/vk/sdk/api/httpClient/VKImageOperation$VKImageOperationListener:BelmeMex.API.HTTPClient.VKImageOperation/VKImageOperationListener", "com/vk/sdk/api/httpClient/VKJsonOperation:BelmeMex.API.HTTPClient.VKJsonOperation", "com/vk/sdk/api/httpClient/VKJsonOperation$VKJSONOperationCompleteListener:BelmeMex.API.HTTPClient.VKJsonOperation/VKJSONOperationCompleteListener", "com/vk/sdk/api/httpClient/VKModelOperation:BelmeMex.API.HTTPClient.VKModelOperation", "com/vk/sdk/api/httpClient/VKMultipartEntity:BelmeMex.API.HTTPClient.VKMultipartEntity"};
		}
		return Lookup (package_com_vk_sdk_api_httpClient_mappings, klass);
	}

	static Type lookup_com_vk_sdk_api_methods_package (string klass)
	{
		if (package_com_vk_sdk_api_methods_mappings == null) {
			// These Java classes share simple names with classes in the model package. For
			// example, "com/vk/sdk/api/methods/VKApiAudio" resolves to
			// BelmeMex.API.Methods.VKApiAudio, while the model package's VKApiAudio resolves to
			// BelmeMex.API.Models.VKApiAudio. The package path is what keeps them apart.
			package_com_vk_sdk_api_methods_mappings = new string[]{"com/vk/sdk/api/methods/VKApiAudio:BelmeMex.API.Methods.VKApiAudio", "com/vk/sdk/api/methods/VKApiBase:BelmeMex.API.Methods.VKApiBase", "com/vk/sdk/api/methods/VKApiCaptcha:BelmeMex.API.Methods.VKApiCaptcha", "com/vk/sdk/api/methods/VKApiDocs:BelmeMex.API.Methods.VKApiDocs", "com/vk/sdk/api/methods/VKApiFriends:BelmeMex.API.Methods.VKApiFriends", "com/vk/sdk/api/methods/VKApiGroups:BelmeMex.API.Methods.VKApiGroups", "com/vk/sdk/api/methods/VKApiMessages:BelmeMex.API.Methods.VKApiMessages", "com/vk/sdk/api/methods/VKApiPhotos:BelmeMex.API.Methods.VKApiPhotos", "com/vk/sdk/api/methods/VKApiUsers:BelmeMex.API.Methods.VKApiUsers", "com/vk/sdk/api/methods/VKApiWall:BelmeMex.API.Methods.VKApiWall"};
		}
		return Lookup (package_com_vk_sdk_api_methods_mappings, klass);
	}

	static Type lookup_com_vk_sdk_api_model_package (string klass)
	{
		if (package_com_vk_sdk_api_model_mappings == null) {
			// Several nested Java classes get different managed names. "VKApiAudio$Genre" maps to
			// VKApiAudio/GenreConstants, and "VKApiCommunityFull$Contact" maps to
			// VKApiCommunityFull/VKApiCommunityContact. One Java class is spelled "VkAudioArray"
			// while its managed side is VKAudioArray. Entries for this package therefore can't be
			// written by copying the Java name alone.
			package_com_vk_sdk_api_model_mappings = new string[]{"com/vk/sdk/api/model/VKApiApplicationContent:BelmeMex.API.Models.VKApiApplicationContent", "com/vk/sdk/api/model/VKApiAudio:BelmeMex.API.Models.VKApiAudio", "com/vk/sdk/api/model/VKApiAudio$Genre:BelmeMex.API.Models.VKApiAudio/GenreConstants", "com/vk/sdk/api/model/VKApiChat:BelmeMex.API.Models.VKApiChat", "com/vk/sdk/api/model/VKApiCity:BelmeMex.API.Models.VKApiCity", "com/vk/sdk/api/model/VKApiComment:BelmeMex.API.Models.VKApiComment", "com/vk/sdk/api/model/VKApiCommunity:BelmeMex.API.Models.VKApiCommunity", "com/vk/sdk/api/model/VKApiCommunity$AdminLevel:BelmeMex.API.Models.VKApiCommunity/AdminLevelConstants", "com/vk/sdk/api/model/VKApiCommunity$Status:BelmeMex.API.Models.VKApiCommunity/StatusConstants", "com/vk/sdk/api/model/VKApiCommunity$Type:BelmeMex.API.Models.VKApiCommunity/TypeConstants", "com/vk/sdk/api/model/VKApiCommunityArray:BelmeMex.API.Models.VKApiCommunityArray", "com/vk/sdk/api/model/VKApiCommunityFull:BelmeMex.API.Models.VKApiCommunityFull", "com/vk/sdk/api/model/VKApiCommunityFull$Contact:BelmeMex.API.Models.VKApiCommunityFull/VKApiCommunityContact", "com/vk/sdk/api/model/VKApiCommunityFull$Counters:BelmeMex.API.Models.VKApiCommunityFull/VKApiCommunityCounters", "com/vk/sdk/api/model/VKApiCommunityFull$Link:BelmeMex.API.Models.VKApiCommunityFull/VKApiCommunityLink", "com/vk/sdk/api/model/VKApiCountry:BelmeMex.API.Models.VKApiCountry", "com/vk/sdk/api/model/VKApiDialog:BelmeMex.API.Models.VKApiDialog", "com/vk/sdk/api/model/VKApiDocument:BelmeMex.API.Models.VKApiDocument", "com/vk/sdk/api/model/VKApiGetDialogResponse:BelmeMex.API.Models.VKApiGetDialogResponse", "com/vk/sdk/api/model/VKApiGetMessagesResponse:BelmeMex.API.Models.VKApiGetMessagesResponse", "com/vk/sdk/api/model/VKApiLink:BelmeMex.API.Models.VKApiLink", "com/vk/sdk/api/model/VKApiMessage:BelmeMex.API.Models.VKApiMessage", "com/vk/sdk/api/model/VKApiModel:BelmeMex.API.Models.VKApiModel", "com/vk/sdk/api/model/VKApiNote:BelmeMex.API.Models.VKApiNote", "com/vk/sdk/api/model/VKApiOwner:BelmeMex.API.Models.VKApiOwner", "com/vk/sdk/api/model/VKApiPhoto:BelmeMex.API.Models.VKApiPhoto", "com/vk/sdk/api/model/VKApiPhotoAlbum:BelmeMex.API.Models.VKApiPhotoAlbum", "com/vk/sdk/api/model/VKApiPhotoSize:BelmeMex.API.Models.VKApiPhotoSize", "com/vk/sdk/api/model/VKApiPlace:BelmeMex.API.Models.VKApiPlace", "com/vk/sdk/api/model/VKApiPoll:BelmeMex.API.Models.VKApiPoll", "com/vk/sdk/api/model/VKApiPoll$Answer:BelmeMex.API.Models.VKApiPoll/VKApiPollAnswer", "com/vk/sdk/api/model/VKApiPost:BelmeMex.API.Models.VKApiPost", "com/vk/sdk/api/model/VKApiPostedPhoto:BelmeMex.API.Models.VKApiPostedPhoto", "com/vk/sdk/api/model/VKApiSchool:BelmeMex.API.Models.VKApiSchool", "com/vk/sdk/api/model/VKApiUniversity:BelmeMex.API.Models.VKApiUniversity", "com/vk/sdk/api/model/VKApiUser:BelmeMex.API.Models.VKApiUser", "com/vk/sdk/api/model/VKApiUserFull:BelmeMex.API.Models.VKApiUserFull", "com/vk/sdk/api/model/VKApiUserFull$Attitude:BelmeMex.API.Models.VKApiUserFull/AttitudeConstants", "com/vk/sdk/api/model/VKApiUserFull$Counters:BelmeMex.API.Models.VKApiUserFull/VKApiUserCounters", "com/vk/sdk/api/model/VKApiUserFull$LifeMain:BelmeMex.API.Models.VKApiUserFull/LifeMainConstants", "com/vk/sdk/api/model/VKApiUserFull$Occupation:BelmeMex.API.Models.VKApiUserFull/VKApiUserOccupation", "com/vk/sdk/api/model/VKApiUserFull$PeopleMain:BelmeMex.API.Models.VKApiUserFull/PeopleMainConstants", "com/vk/sdk/api/model/VKApiUserFull$Political:BelmeMex.API.Models.VKApiUserFull/PoliticalConstants", "com/vk/sdk/api/model/VKApiUserFull$Relation:BelmeMex.API.Models.VKApiUserFull/RelationConstants", "com/vk/sdk/api/model/VKApiUserFull$Relative:BelmeMex.API.Models.VKApiUserFull/Relative", "com/vk/sdk/api/model/VKApiUserFull$RelativeType:BelmeMex.API.Models.VKApiUserFull/VKApiUserRelativeType", "com/vk/sdk/api/model/VKApiUserFull$Sex:BelmeMex.API.Models.VKApiUserFull/SexConstants", "com/vk/sdk/api/model/VKApiVideo:BelmeMex.API.Models.VKApiVideo", "com/vk/sdk/api/model/VKApiWikiPage:BelmeMex.API.Models.VKApiWikiPage", "com/vk/sdk/api/model/VKAttachments:BelmeMex.API.Models.VKAttachments", "com/vk/sdk/api/model/VKAttachments$VKApiAttachment:BelmeMex.API.Models.VKAttachments/VKApiAttachment", "com/vk/sdk/api/model/VkAudioArray:BelmeMex.API.Models.VKAudioArray", "com/vk/sdk/api/model/VKCommentArray:BelmeMex.API.Models.VKCommentArray", "com/vk/sdk/api/model/VKDocsArray:BelmeMex.API.Models.VKDocsArray", "com/vk/sdk/api/model/VKList:BelmeMex.API.Models.VKList", "com/vk/sdk/api/model/VKList$ReflectParser:BelmeMex.API.Models.VKList/ReflectParser", "com/vk/sdk/api/model/VKPhotoArray:BelmeMex.API.Models.VKPhotoArray", "com/vk/sdk/api/model/VKPhotoSizes:BelmeMex.API.Models.VKPhotoSizes", "com/vk/sdk/api/model/VKPostArray:BelmeMex.API.Models.VKPostArray", "com/vk/sdk/api/model/VKPrivacy:BelmeMex.API.Models.VKPrivacy", "com/vk/sdk/api/model/VKScopes:BelmeMex.API.Models.VKScopes", "com/vk/sdk/api/model/VKUsersArray:BelmeMex.API.Models.VKUsersArray", "com/vk/sdk/api/model/VKWallPostResult:BelmeMex.API.Models.VKWallPostResult"};
		}
		// This is the largest table. Because it is built only when a model class is first looked
		// up, packages that are never touched do not pay for it.
		return Lookup (package_com_vk_sdk_api_model_mappings, klass);
	}

	static Type lookup_com_vk_sdk_api_photo_package (string klass)
	{
		if (package_com_vk_sdk_api_photo_mappings == null) {
			// The Java package "photo" corresponds to the managed namespace BelmeMex.API.Photos.
			// The enum-like nested VKImageParameters$VKImageType keeps its name under
			// VKImageParameters.
			package_com_vk_sdk_api_photo_mappings = new string[]{"com/vk/sdk/api/photo/VKImageParameters:BelmeMex.API.Photos.VKImageParameters", "com/vk/sdk/api/photo/VKImageParameters$VKImageType:BelmeMex.API.Photos.VKImageParameters/VKImageType", "com/vk/sdk/api/photo/VKUploadAlbumPhotoRequest:BelmeMex.API.Photos.VKUploadAlbumPhotoRequest", "com/vk/sdk/api/photo/VKUploadImage:BelmeMex.API.Photos.VKUploadImage", "com/vk/sdk/api/photo/VKUploadMessagesPhotoRequest:BelmeMex.API.Photos.VKUploadMessagesPhotoRequest", "com/vk/sdk/api/photo/VKUploadPhotoBase:BelmeMex.API.Photos.VKUploadPhotoBase", "com/vk/sdk/api/photo/VKUploadWallPhotoRequest:BelmeMex.API.Photos.VKUploadWallPhotoRequest"};
		}
		return Lookup (package_com_vk_sdk_api_photo_mappings, klass);
	}

	static Type lookup_com_vk_sdk_dialogs_package (string klass)
	{
		if (package_com_vk_sdk_dialogs_mappings == null) {
			// The nested "VKOpenAuthDialog$OAuthWebViewClient" and "VKShareDialog$UploadingLink"
			// map to nested managed types under their outer dialog classes.
			package_com_vk_sdk_dialogs_mappings = new string[]{"com/vk/sdk/dialogs/VKCaptchaDialog:BelmeMex.Dialogs.VKCaptchaDialog", "com/vk/sdk/dialogs/VKOpenAuthDialog:BelmeMex.Dialogs.VKOpenAuthDialog", "com/vk/sdk/dialogs/VKOpenAuthDialog$OAuthWebViewClient:BelmeMex.Dialogs.VKOpenAuthDialog/OAuthWebViewClient", "com/vk/sdk/dialogs/VKShareDialog:BelmeMex.Dialogs.VKShareDialog", "com/vk/sdk/dialogs/VKShareDialog$UploadingLink:BelmeMex.Dialogs.VKShareDialog/UploadingLink"};
		}
		return Lookup (package_com_vk_sdk_dialogs_mappings, klass);
	}

	static Type lookup_com_vk_sdk_payments_package (string klass)
	{
		if (package_com_vk_sdk_payments_mappings == null) {
			// Three of the six entries are nested inside VKIInAppBillingService: PurchaseData,
			// Receipt and SyncServiceConnection each map under
			// BelmeMex.Payments.VKIInAppBillingService.
			package_com_vk_sdk_payments_mappings = new string[]{"com/vk/sdk/payments/VKIInAppBillingService:BelmeMex.Payments.VKIInAppBillingService", "com/vk/sdk/payments/VKIInAppBillingService$PurchaseData:BelmeMex.Payments.VKIInAppBillingService/PurchaseData", "com/vk/sdk/payments/VKIInAppBillingService$Receipt:BelmeMex.Payments.VKIInAppBillingService/Receipt", "com/vk/sdk/payments/VKIInAppBillingService$SyncServiceConnection:BelmeMex.Payments.VKIInAppBillingService/SyncServiceConnection", "com/vk/sdk/payments/VKPaymentsCallback:BelmeMex.Payments.VKPaymentsCallback", "com/vk/sdk/payments/VKPaymentsReceiver:BelmeMex.Payments.VKPaymentsReceiver"};
		}
		return Lookup (package_com_vk_sdk_payments_mappings, klass);
	}

	static Type lookup_com_vk_sdk_util_package (string klass)
	{
		if (package_com_vk_sdk_util_mappings == null) {
			// The Java package "util" corresponds to the managed namespace BelmeMex.Utils,
			// continuing the pattern of managed namespaces that differ from the Java path.
			package_com_vk_sdk_util_mappings = new string[]{"com/vk/sdk/util/VKJsonHelper:BelmeMex.Utils.VKJsonHelper", "com/vk/sdk/util/VKStringJoiner:BelmeMex.Utils.VKStringJoiner", "com/vk/sdk/util/VKUtil:BelmeMex.Utils.VKUtil"};
		}
		// This is the last of the ten delegates handed over in RegisterPackages, matching the last
		// package name there.
		return Lookup (package_com_vk_sdk_util_mappings, klass);
	}
}
}
