// Stand-in for Mono.Android's Android.App: the manifest attributes, Activity, Application, Service
// and IntentService, Fragment, DialogFragment and Dialog, the fragment manager, ActionBar, the alarm
// and notification managers, PendingIntent, Notification and the activity Result code, as the
// bindings and the Android head call them. No other Android component runs here: an alarm is kept
// but never goes off, a notification is kept but never shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public SoftInput WindowSoftInputMode { get; set; }

        public LaunchMode LaunchMode { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
        }
    }

    public class Activity : Context
    {
        private Window window;
        private ActionBar actionBar;
        private FragmentManager fragmentManager;
        private ScreenOrientation requestedOrientation = ScreenOrientation.Unspecified;

        public Application Application
        {
            get { return Application.Current; }
        }

        public virtual Intent Intent { get; set; } = new Intent();

        public Window Window
        {
            get { return window ?? (window = new Window()); }
        }

        public ActionBar ActionBar
        {
            get { return actionBar ?? (actionBar = new ActionBar()); }
        }

        public IWindowManager WindowManager
        {
            get { return (IWindowManager)GetSystemService(WindowService); }
        }

        public FragmentManager FragmentManager
        {
            get { return fragmentManager ?? (fragmentManager = new FragmentManager()); }
        }

        public virtual View CurrentFocus
        {
            // Always null in this stub; on Android it is the view holding focus in the activity's
            // window.
            get { return null; }
        }

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// The device turns as it is asked: a portrait or landscape request sets the orientation
        /// of the device's configuration.
        /// </summary>
        public virtual ScreenOrientation RequestedOrientation
        {
            get
            {
                return requestedOrientation;
            }

            set
            {
                requestedOrientation = value;
                // A portrait or landscape value changes the configuration at once here, without
                // calling OnConfigurationChanged; on Android the screen rotates later and the
                // change arrives as a configuration change.
                switch (value)
                {
                    case ScreenOrientation.Portrait:
                    case ScreenOrientation.SensorPortrait:
                        Resources.Configuration.Orientation = Orientation.Portrait;
                        break;
                    case ScreenOrientation.Landscape:
                    case ScreenOrientation.SensorLandscape:
                        Resources.Configuration.Orientation = Orientation.Landscape;
                        break;
                }
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void Finish()
        {
            // Only marks the activity as finishing in this stub; on Android the activity is then
            // closed and destroyed.
            IsFinishing = true;
        }

        public virtual bool MoveTaskToBack(bool nonRoot)
        {
            // Always true in this stub, and nothing moves; on Android the result is false when
            // nonRoot is false and the activity is not its task's root.
            return true;
        }
    }

    public class Application : Context
    {
        private static Application current;

        public Application()
        {
            current = current ?? this;
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            current = this;
        }

        /// <summary>
        /// The application's context: the application object made first, or a plain one.
        /// </summary>
        public static Context Context
        {
            get { return Current; }
        }

        internal static Application Current
        {
            get { return current ?? new Application(); }
        }
    }

    public abstract class Service : Context
    {
    }

    /// <summary>
    /// Handles each intent it is started with; nothing starts a service here.
    /// </summary>
    public abstract class IntentService : Service
    {
        protected IntentService(string name)
        {
        }

        protected abstract void OnHandleIntent(Intent intent);
    }

    public class Fragment : Java.Lang.Object
    {
        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnResume()
        {
        }
    }

    public enum DialogFragmentStyle
    {
        Normal = 0,
        NoTitle = 1,
        NoFrame = 2,
    }

    public class DialogFragment : Fragment
    {
        private Dialog dialog;

        public bool Cancelable { get; set; } = true;

        public Dialog Dialog
        {
            get { return dialog ?? (dialog = new Dialog()); }
        }

        public void SetStyle(DialogFragmentStyle style, int theme)
        {
        }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public virtual void Dismiss()
        {
            // Only calls OnDismiss here, so the fragment stays in its FragmentManager and
            // FindFragmentByTag still returns it; on Android, dismissing also removes the
            // fragment.
            OnDismiss(Dialog);
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
        }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private Window window;

        public Window Window
        {
            get { return window ?? (window = new Window()); }
        }

        public bool CanceledOnTouchOutside { get; private set; }

        public void SetCanceledOnTouchOutside(bool cancel)
        {
            CanceledOnTouchOutside = cancel;
        }
    }

    public class AlertDialog : Java.Lang.Object
    {
    }

    public sealed class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        public bool IsShowing { get; private set; } = true;

        public void Hide()
        {
            IsShowing = false;
        }
    }

    public sealed class FragmentManager : Java.Lang.Object
    {
        private readonly Dictionary<string, Fragment> fragments = new Dictionary<string, Fragment>();

        internal FragmentManager()
        {
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return tag != null && fragments.TryGetValue(tag, out var fragment) ? fragment : null;
        }

        internal void Apply(List<KeyValuePair<string, Fragment>> added, List<Fragment> removed)
        {
            foreach (var fragment in removed)
            {
                foreach (var tag in new List<string>(fragments.Keys))
                {
                    if (fragments[tag] == fragment)
                    {
                        fragments.Remove(tag);
                    }
                }
            }

            foreach (var pair in added)
            {
                if (pair.Key != null)
                {
                    fragments[pair.Key] = pair.Value;
                }
            }
        }
    }

    public sealed class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<KeyValuePair<string, Fragment>> added = new List<KeyValuePair<string, Fragment>>();
        private readonly List<Fragment> removed = new List<Fragment>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            added.Add(new KeyValuePair<string, Fragment>(tag, fragment));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            removed.Add(fragment);
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            return this;
        }

        public int Commit()
        {
            // Applied at once here and always returns 0, and AddToBackStack keeps nothing; on
            // Android, commit runs later on the main thread and returns a negative number unless
            // AddToBackStack was called.
            manager.Apply(added, removed);
            return 0;
        }

        public int CommitAllowingStateLoss()
        {
            return Commit();
        }
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
    }

    /// <summary>
    /// Keeps the alarms it is given; none goes off here.
    /// </summary>
    public sealed class AlarmManager : Java.Lang.Object
    {
        private readonly Dictionary<PendingIntent, long> alarms = new Dictionary<PendingIntent, long>();

        internal AlarmManager()
        {
        }

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            lock (alarms)
            {
                alarms[operation] = triggerAtMillis;
            }
        }

        public void Cancel(PendingIntent operation)
        {
            lock (alarms)
            {
                alarms.Remove(operation);
            }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        UpdateCurrent = 134217728,
    }

    /// <summary>
    /// Equal when they stand for the same request code and component, as on Android.
    /// </summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        private readonly int requestCode;
        private readonly Type component;

        private PendingIntent(int requestCode, Intent intent)
        {
            this.requestCode = requestCode;
            component = intent.Component;
            Intent = intent;
        }

        internal Intent Intent { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(requestCode, intent);
        }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(requestCode, intent);
        }

        public override bool Equals(object obj)
        {
            // Only the request code and component count here; on Android the intent's action,
            // data, type, package and categories also count, as does whether GetActivity or
            // GetBroadcast made it.
            return obj is PendingIntent other && other.requestCode == requestCode && other.component == component;
        }

        public override int GetHashCode()
        {
            return requestCode ^ (component?.GetHashCode() ?? 0);
        }
    }

    public sealed class Notification : Java.Lang.Object
    {
        private Notification()
        {
        }

        public string Title { get; private set; }

        public string Text { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            /// <summary>
            /// The icon is dropped here, as are the auto-cancel flag and content intent below; on
            /// Android the built notification carries them.
            /// </summary>
            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }
    }

    /// <summary>
    /// Keeps the notifications it is given; none is shown here.
    /// </summary>
    public sealed class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<int, Notification> notifications = new Dictionary<int, Notification>();

        internal NotificationManager()
        {
        }

        public void Notify(int id, Notification notification)
        {
            lock (notifications)
            {
                notifications[id] = notification;
            }
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }
}
