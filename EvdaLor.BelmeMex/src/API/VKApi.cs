/*
 * Exposes a Java class to managed code through JNI. Each static property or method looks up a Java
 * static method ID the first time it is called, calls that method through JNIEnv, and wraps the
 * returned local reference in a managed object. All members use the class handle from class_ref,
 * which is looked up once and then cached. Each member keeps its method ID in its own static
 * IntPtr field, which stays zero until the first call. The properties return method-group objects;
 * the upload methods build a VKRequest from an image or a file together with album, user and group
 * IDs.
 */
using System;
using Android.Runtime;

namespace BelmeMex.API
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']"
	[global::Android.Runtime.Register ("com/vk/sdk/api/VKApi", DoNotGenerateAcw=true)]
	public class VKApi : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class handle. It starts at zero and JNIEnv.FindClass fills it through the ref
		/// argument, so later reads reuse it instead of repeating the lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Every member reaches the Java class through this property, so the first use of
				// any member is what triggers the class lookup.
				return JNIEnv.FindClass ("com/vk/sdk/api/VKApi", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class and the
		/// managed type that this wrapper pairs together.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VKApi); }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer value decides whether this peer takes
		/// over the reference; with TransferLocalRef the peer owns and releases the local
		/// reference.
		/// </summary>
		protected VKApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the no-argument Java constructor. It is looked up only on the first direct
		/// construction of VKApi and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/constructor[@name='VKApi' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe VKApi () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this peer, so returning
			// here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from GetType() with the same ()V
			// signature, so the Java instance matches the derived type rather than the base Java
			// class.
			if (GetType () != typeof (VKApi)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance allocates the object and FinishCreateInstance runs the
				// constructor. The handle is set between the two calls so the peer is attached to
				// the object before the constructor runs.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Exact-type path: the constructor ID is looked up on class_ref the first time and
			// cached for later instances.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='audio' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiAudio Audio {
			[Register ("audio", "()Lcom/vk/sdk/api/methods/VKApiAudio;", "GetGetAudioHandler")]
			get {
				// A zero field means the ID has not been looked up yet. After the first read of
				// the property, the lookup is skipped.
				if (id_audio == IntPtr.Zero)
					id_audio = JNIEnv.GetStaticMethodID (class_ref, "audio", "()Lcom/vk/sdk/api/methods/VKApiAudio;");
				// CallStaticObjectMethod returns a local reference, and TransferLocalRef hands it
				// to GetObject so the returned wrapper takes over releasing it. Every read calls
				// into Java again rather than caching the returned object.
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiAudio> (JNIEnv.CallStaticObjectMethod  (class_ref, id_audio), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of the static audio() method, shared by all reads of Audio.
		/// </summary>
		static IntPtr id_audio;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='docs' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiDocs Docs {
			[Register ("docs", "()Lcom/vk/sdk/api/methods/VKApiDocs;", "GetGetDocsHandler")]
			get {
				// Same lazy pattern as Audio. The name and signature string must match the Java
				// method exactly, or the ID lookup fails on first read.
				if (id_docs == IntPtr.Zero)
					id_docs = JNIEnv.GetStaticMethodID (class_ref, "docs", "()Lcom/vk/sdk/api/methods/VKApiDocs;");
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiDocs> (JNIEnv.CallStaticObjectMethod  (class_ref, id_docs), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of docs(); it stays zero until Docs is first read.
		/// </summary>
		static IntPtr id_docs;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='friends' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiFriends Friends {
			[Register ("friends", "()Lcom/vk/sdk/api/methods/VKApiFriends;", "GetGetFriendsHandler")]
			get {
				if (id_friends == IntPtr.Zero)
					id_friends = JNIEnv.GetStaticMethodID (class_ref, "friends", "()Lcom/vk/sdk/api/methods/VKApiFriends;");
				// If the Java method returns null, the handle is zero and GetObject gives back
				// null rather than a wrapper.
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiFriends> (JNIEnv.CallStaticObjectMethod  (class_ref, id_friends), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of friends(); it stays zero until Friends is first read.
		/// </summary>
		static IntPtr id_friends;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='groups' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiGroups Groups {
			[Register ("groups", "()Lcom/vk/sdk/api/methods/VKApiGroups;", "GetGetGroupsHandler")]
			get {
				if (id_groups == IntPtr.Zero)
					id_groups = JNIEnv.GetStaticMethodID (class_ref, "groups", "()Lcom/vk/sdk/api/methods/VKApiGroups;");
				// Same call-and-wrap steps as the other accessors, here returning the groups
				// method-group object.
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiGroups> (JNIEnv.CallStaticObjectMethod  (class_ref, id_groups), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of groups(); it stays zero until Groups is first read.
		/// </summary>
		static IntPtr id_groups;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='messages' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiMessages Messages {
			[Register ("messages", "()Lcom/vk/sdk/api/methods/VKApiMessages;", "GetGetMessagesHandler")]
			get {
				// The signature returns VKApiMessages, which is the type GetObject wraps the
				// result as below.
				if (id_messages == IntPtr.Zero)
					id_messages = JNIEnv.GetStaticMethodID (class_ref, "messages", "()Lcom/vk/sdk/api/methods/VKApiMessages;");
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiMessages> (JNIEnv.CallStaticObjectMethod  (class_ref, id_messages), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of messages(); it stays zero until Messages is first read.
		/// </summary>
		static IntPtr id_messages;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='photos' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiPhotos Photos {
			[Register ("photos", "()Lcom/vk/sdk/api/methods/VKApiPhotos;", "GetGetPhotosHandler")]
			get {
				// Lazy lookup of photos(), the same pattern as the other accessors.
				if (id_photos == IntPtr.Zero)
					id_photos = JNIEnv.GetStaticMethodID (class_ref, "photos", "()Lcom/vk/sdk/api/methods/VKApiPhotos;");
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiPhotos> (JNIEnv.CallStaticObjectMethod  (class_ref, id_photos), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of photos(); it stays zero until Photos is first read.
		/// </summary>
		static IntPtr id_photos;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='users' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiUsers Users {
			[Register ("users", "()Lcom/vk/sdk/api/methods/VKApiUsers;", "GetGetUsersHandler")]
			get {
				// Lazy lookup of users(), the same pattern as the other accessors.
				if (id_users == IntPtr.Zero)
					id_users = JNIEnv.GetStaticMethodID (class_ref, "users", "()Lcom/vk/sdk/api/methods/VKApiUsers;");
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiUsers> (JNIEnv.CallStaticObjectMethod  (class_ref, id_users), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of users(); it stays zero until Users is first read.
		/// </summary>
		static IntPtr id_users;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='wall' and count(parameter)=0]"
		public static unsafe global::BelmeMex.API.Methods.VKApiWall Wall {
			[Register ("wall", "()Lcom/vk/sdk/api/methods/VKApiWall;", "GetGetWallHandler")]
			get {
				if (id_wall == IntPtr.Zero)
					id_wall = JNIEnv.GetStaticMethodID (class_ref, "wall", "()Lcom/vk/sdk/api/methods/VKApiWall;");
				// The wall method-group object comes back as a new managed wrapper on each read.
				return global::Java.Lang.Object.GetObject<global::BelmeMex.API.Methods.VKApiWall> (JNIEnv.CallStaticObjectMethod  (class_ref, id_wall), JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID of wall(); it stays zero until Wall is first read.
		/// </summary>
		static IntPtr id_wall;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='uploadAlbumPhotoRequest' and count(parameter)=3 and parameter[1][@type='com.vk.sdk.api.photo.VKUploadImage'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[Register ("uploadAlbumPhotoRequest", "(Lcom/vk/sdk/api/photo/VKUploadImage;JI)Lcom/vk/sdk/api/VKRequest;", "")]
		public static unsafe global::BelmeMex.API.VKRequest UploadAlbumPhotoRequest (global::BelmeMex.API.Photos.VKUploadImage image, long albumId, int groupId)
		{
			// The two overloads share the Java name uploadAlbumPhotoRequest, so each keeps a
			// separate ID field named after its JNI signature. Reusing one field would call the
			// wrong overload.
			if (id_uploadAlbumPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI == IntPtr.Zero)
				id_uploadAlbumPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI = JNIEnv.GetStaticMethodID (class_ref, "uploadAlbumPhotoRequest", "(Lcom/vk/sdk/api/photo/VKUploadImage;JI)Lcom/vk/sdk/api/VKRequest;");
			// Arguments go in a stack-allocated JValue array in Java parameter order: the image
			// object, then albumId as a Java long (J), then groupId as a Java int (I).
			JValue* __args = stackalloc JValue [3];
			// JValue(image) passes the Java handle of the managed wrapper, not a copy of the image
			// data.
			__args [0] = new JValue (image);
			__args [1] = new JValue (albumId);
			__args [2] = new JValue (groupId);
			// The Java VKRequest that comes back is wrapped in a managed VKRequest, which takes
			// ownership of the local reference.
			return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, id_uploadAlbumPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_uploadAlbumPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='uploadAlbumPhotoRequest' and count(parameter)=3 and parameter[1][@type='java.io.File'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[Register ("uploadAlbumPhotoRequest", "(Ljava/io/File;JI)Lcom/vk/sdk/api/VKRequest;", "")]
		public static unsafe global::BelmeMex.API.VKRequest UploadAlbumPhotoRequest (global::Java.IO.File image, long albumId, int groupId)
		{
			// This overload's Java signature takes a java.io.File in place of the upload-image
			// type, so it needs its own method ID.
			if (id_uploadAlbumPhotoRequest_Ljava_io_File_JI == IntPtr.Zero)
				id_uploadAlbumPhotoRequest_Ljava_io_File_JI = JNIEnv.GetStaticMethodID (class_ref, "uploadAlbumPhotoRequest", "(Ljava/io/File;JI)Lcom/vk/sdk/api/VKRequest;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (image);
			__args [1] = new JValue (albumId);
			__args [2] = new JValue (groupId);
			// Same argument order as the other album overload: the file, then albumId as long,
			// then groupId as int.
			return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, id_uploadAlbumPhotoRequest_Ljava_io_File_JI, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_uploadAlbumPhotoRequest_Ljava_io_File_JI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='uploadMessagesPhotoRequest' and count(parameter)=1 and parameter[1][@type='com.vk.sdk.api.photo.VKUploadImage']]"
		[Register ("uploadMessagesPhotoRequest", "(Lcom/vk/sdk/api/photo/VKUploadImage;)Lcom/vk/sdk/api/VKRequest;", "")]
		public static unsafe global::BelmeMex.API.VKRequest UploadMessagesPhotoRequest (global::BelmeMex.API.Photos.VKUploadImage image)
		{
			// Separate ID for the upload-image variant of uploadMessagesPhotoRequest, kept apart
			// from the File variant.
			if (id_uploadMessagesPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_ == IntPtr.Zero)
				id_uploadMessagesPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_ = JNIEnv.GetStaticMethodID (class_ref, "uploadMessagesPhotoRequest", "(Lcom/vk/sdk/api/photo/VKUploadImage;)Lcom/vk/sdk/api/VKRequest;");
			// One-element array: this request takes only the image, with no album, user or group
			// IDs.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (image);
			return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, id_uploadMessagesPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_uploadMessagesPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='uploadMessagesPhotoRequest' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("uploadMessagesPhotoRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;", "")]
		public static unsafe global::BelmeMex.API.VKRequest UploadMessagesPhotoRequest (global::Java.IO.File image)
		{
			// File variant of the messages upload. It is resolved on first call and cached in its
			// own field.
			if (id_uploadMessagesPhotoRequest_Ljava_io_File_ == IntPtr.Zero)
				id_uploadMessagesPhotoRequest_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "uploadMessagesPhotoRequest", "(Ljava/io/File;)Lcom/vk/sdk/api/VKRequest;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (image);
			// The result is wrapped as a VKRequest in the same way as the other upload methods.
			return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, id_uploadMessagesPhotoRequest_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_uploadMessagesPhotoRequest_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='uploadWallPhotoRequest' and count(parameter)=3 and parameter[1][@type='com.vk.sdk.api.photo.VKUploadImage'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[Register ("uploadWallPhotoRequest", "(Lcom/vk/sdk/api/photo/VKUploadImage;JI)Lcom/vk/sdk/api/VKRequest;", "")]
		public static unsafe global::BelmeMex.API.VKRequest UploadWallPhotoRequest (global::BelmeMex.API.Photos.VKUploadImage image, long userId, int groupId)
		{
			// Wall variant: the second argument is named userId here but is still passed as a Java
			// long, followed by groupId as an int.
			if (id_uploadWallPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI == IntPtr.Zero)
				id_uploadWallPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI = JNIEnv.GetStaticMethodID (class_ref, "uploadWallPhotoRequest", "(Lcom/vk/sdk/api/photo/VKUploadImage;JI)Lcom/vk/sdk/api/VKRequest;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (image);
			__args [1] = new JValue (userId);
			__args [2] = new JValue (groupId);
			// The returned request is wrapped with TransferLocalRef, so the managed VKRequest
			// releases the local reference.
			return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, id_uploadWallPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_uploadWallPhotoRequest_Lcom_vk_sdk_api_photo_VKUploadImage_JI;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.vk.sdk.api']/class[@name='VKApi']/method[@name='uploadWallPhotoRequest' and count(parameter)=3 and parameter[1][@type='java.io.File'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[Register ("uploadWallPhotoRequest", "(Ljava/io/File;JI)Lcom/vk/sdk/api/VKRequest;", "")]
		public static unsafe global::BelmeMex.API.VKRequest UploadWallPhotoRequest (global::Java.IO.File image, long userId, int groupId)
		{
			// The File overload of the wall upload uses its own cached ID, looked up on first
			// call.
			if (id_uploadWallPhotoRequest_Ljava_io_File_JI == IntPtr.Zero)
				id_uploadWallPhotoRequest_Ljava_io_File_JI = JNIEnv.GetStaticMethodID (class_ref, "uploadWallPhotoRequest", "(Ljava/io/File;JI)Lcom/vk/sdk/api/VKRequest;");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (image);
			__args [1] = new JValue (userId);
			__args [2] = new JValue (groupId);
			// Argument order must match the (Ljava/io/File;JI) signature: file, then userId, then
			// groupId.
			return global::Java.Lang.Object.GetObject<global::BelmeMex.API.VKRequest> (JNIEnv.CallStaticObjectMethod  (class_ref, id_uploadWallPhotoRequest_Ljava_io_File_JI, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached ID of the File overload of uploadWallPhotoRequest.
		/// </summary>
		static IntPtr id_uploadWallPhotoRequest_Ljava_io_File_JI;
	}
}
