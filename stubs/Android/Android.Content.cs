// Stand-in for Mono.Android's Android.Content: Context, Intent, BroadcastReceiver, the clipboard,
// shared preferences and the DialogInterface peers, as the bindings and the Android head call them.
// There is one device here: the system services a Context hands out are one set for the process, the
// resources are the device's (Android.Content.Res) and the installed package is the running program.
// Starting an activity or a service starts nothing: no other Android component runs here; the
// activities a context was asked to start are kept (StartedActivities), for the host to show.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string AudioService = "audio";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public const string WindowService = "window";

        private static readonly Dictionary<string, Java.Lang.Object> SystemServices = new Dictionary<string, Java.Lang.Object>();
        private static readonly Dictionary<string, ISharedPreferences> Preferences = new Dictionary<string, ISharedPreferences>();

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual Resources Resources
        {
            get { return Resources.System; }
        }

        public virtual AssetManager Assets
        {
            get { return AssetManager.Device; }
        }

        public virtual Context ApplicationContext
        {
            get { return Android.App.Application.Context; }
        }

        public virtual PackageManager PackageManager
        {
            get { return PackageManager.Device; }
        }

        /// <summary>
        /// The installed package is the program that runs: its entry assembly's name.
        /// </summary>
        public virtual string PackageName
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(Context).Assembly).GetName().Name; }
        }

        public virtual ContentResolver ContentResolver
        {
            get { return ContentResolver.Device; }
        }

        /// <summary>
        /// The system service of that name (one of each for the process), or null for one this
        /// device has not.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (SystemServices)
            {
                if (!SystemServices.TryGetValue(name, out var service))
                {
                    service = CreateSystemService(name);
                    if (service != null)
                    {
                        SystemServices[name] = service;
                    }
                }

                return service;
            }
        }

        private static Java.Lang.Object CreateSystemService(string name)
        {
            switch (name)
            {
                case AlarmService:
                    return new Android.App.AlarmManager();
                case AudioService:
                    return new Android.Media.AudioManager();
                case ClipboardService:
                    return new ClipboardManager();
                case ConnectivityService:
                    return new Android.Net.ConnectivityManager();
                case InputMethodService:
                    return new Android.Views.InputMethods.InputMethodManager();
                case NotificationService:
                    return new Android.App.NotificationManager();
                case TelephonyService:
                    return new Android.Telephony.TelephonyManager();
                case WindowService:
                    return new Android.Views.WindowManager();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Preferences live as long as the process here.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (Preferences)
            {
                if (!Preferences.TryGetValue(name, out var preferences))
                {
                    preferences = new SharedPreferences();
                    Preferences[name] = preferences;
                }

                return preferences;
            }
        }

        public List<Intent> StartedActivities { get; } = new List<Intent>();

        public virtual void StartActivity(Intent intent)
        {
            StartedActivities.Add(intent);
        }

        public virtual ComponentName StartService(Intent service)
        {
            // Starts nothing and always returns null here; on Android it starts the service and
            // returns its ComponentName, giving null only when no such service exists.
            return null;
        }

        /// <summary>
        /// Ignored here; on Android it sets the context's base theme.
        /// </summary>
        public virtual void SetTheme(int resid)
        {
        }
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public sealed class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Device = new ContentResolver();

        private ContentResolver()
        {
        }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        ReorderToFront = 131072,
        ClearTop = 67108864,
        SingleTop = 536870912,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        /// <summary>
        /// The context is ignored here; on Android it supplies the package name of the component.
        /// </summary>
        public Intent(Context packageContext, System.Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The class of the component the intent starts.
        /// </summary>
        public System.Type Component { get; }

        public string Action { get; }

        public Android.Net.Uri Data { get; }

        public string Package { get; private set; }

        public string Type { get; private set; }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            extras[name] = value;
            return this;
        }

        public string[] GetStringArrayExtra(string name)
        {
            return extras.TryGetValue(name, out var value) ? value as string[] : null;
        }

        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.TryGetValue(name, out var value) ? value as string : null;
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return extras.TryGetValue(name, out var value) && value is int number ? number : defaultValue;
        }

        public void RemoveExtra(string name)
        {
            extras.Remove(name);
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }

        public bool Exported { get; set; }
    }

    public interface ISharedPreferences : IJavaObject
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);

        void Apply();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string GetString(string key, string defValue)
        {
            lock (values)
            {
                return values.TryGetValue(key, out var value) ? value : defValue;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences owner;
            private readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                // A null value is stored as null here, so GetString then gives null rather than
                // defValue; on Android, putting null removes the key.
                changes[key] = value;
                return this;
            }

            public void Apply()
            {
                lock (owner.values)
                {
                    foreach (var change in changes)
                    {
                        owner.values[change.Key] = change.Value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The clipboard since API 11; it is the one of Android.Text too.
    /// </summary>
    public class ClipboardManager : Android.Text.ClipboardManager
    {
        internal ClipboardManager()
        {
        }

        public ClipData PrimaryClip
        {
            get { return Text == null ? null : ClipData.NewPlainText(null, Text); }
            // Only the text is kept, so the label is lost and the getter builds a new ClipData
            // with a null label; on Android the clip that was set is kept whole.
            set { Text = value?.Text; }
        }
    }

    public sealed class ClipData : Java.Lang.Object
    {
        private ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        internal string Label { get; }

        internal string Text { get; }

        public static ClipData NewPlainText(string label, string text)
        {
            return new ClipData(label, text);
        }
    }

    public interface IDialogInterface : IJavaObject
    {
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
    }
}
