/*
 * Hosts the Xamarin.Forms app as its Android activity. OnCreate sets up the window, logging, image
 * loading and device facts, then loads the shared App with a DroidModule built around this
 * activity. On each resume it turns notification data, taken from intent extras or from static
 * fields on MyGcmListenerService, into MessagingCenter messages. The single-item message is tried
 * first, and the register prompt only if that message was not sent. The activity also serves as
 * IDialogHost, keeps a locked orientation that configuration changes cannot override, and forwards
 * activity results through an event, while a small extension class converts orientation values
 * between the shared and Android enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content.Res;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Infrastructure.Loggers;
using EvdaLor.Droid.Renderers;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using FFImageLoading;
using FFImageLoading.Config;
using FFImageLoading.Extensions;
using FFImageLoading.Forms.Droid;
using HockeyApp;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using App = EvdaLor.App;
using View = Android.Views.View;
using Point = Android.Graphics.Point;
using Bundle = Android.OS.Bundle;
using Configuration = Android.Content.Res.Configuration;
using Orientation = Android.Content.Res.Orientation;
using ScreenOrientation = Android.Content.PM.ScreenOrientation;
using EvdaLor.ViewModels.Dialogs;

namespace EvdaLor.Droid
{
    [Activity(Label = "EvdaLor",
        Icon = "@drawable/icon", 
        Theme = "@style/ThemeSplash", 
        MainLauncher = false,
        NoHistory = false,
        WindowSoftInputMode = SoftInput.AdjustResize,
        LaunchMode = LaunchMode.SingleTask,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation
        )]
    public class MainActivity: FormsApplicationActivity, IDialogHost
    {
        /// <summary>
        /// Set in the constructor, so it points to the most recently created instance; the
        /// SingleTask launch mode keeps one instance in its task.
        /// </summary>
        public static MainActivity Activity { get; private set;}

        /// <summary>
        /// Raised with request code, result and data on every OnActivityResult, before the base
        /// class handles it.
        /// </summary>
        public event Action<int, Result, Intent> ActivityResult;
        
        /// <summary>
        /// Orientation that OnConfigurationChanged restores; changed only by OnCreate and
        /// SetOrientation.
        /// </summary>
        private ScreenOrientation lockedOrientation;

        public MainActivity()
        {
            Activity = this;
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Android requires window features to be requested before any content is set, so this
            // comes first, ahead of base.OnCreate and LoadApplication.
            Window.RequestFeature(WindowFeatures.ActionBar);
            Window.SetFlags(WindowManagerFlags.HardwareAccelerated, WindowManagerFlags.HardwareAccelerated);

            // The registration service starts only when Play services report success; an error the
            // user cannot resolve also finishes the activity.
            if (IsPlayServicesAvailable())
            {
                var intent = new Intent(this, typeof(RegistrationIntentService));
                StartService(intent);
            }

            AppDomain.CurrentDomain.UnhandledException += OnUnhanledException;

            // The activity is declared with the splash theme; switching to the main theme before
            // base.OnCreate makes the real UI use it.
            SetTheme(Resource.Style.MainTheme);

            base.OnCreate(bundle);

            ActionBar.Hide();
            CrashManager.Register(this, "YOUR_HOCKEYAPP_APP_ID");
            // Forms.Init must run before the Forms-dependent setup below and before
            // LoadApplication.
            Forms.Init(this, bundle);

            this.Init();
            Logger.Init();
            MainThread.Initialize(new MainThreadHelper());

            // Image loader settings: logging through CachedImageLogger, a header timeout of 1 and
            // a 100 ms delay.
            var config = new FFImageLoading.Config.Configuration
            {
                Logger = new CachedImageLogger(),
                HttpHeadersTimeout = 1,
                DelayInMs = 100
            };

            ImageService.Instance.Initialize(config);

            EvdaLor.Controls.Collections.FastCell.FastCellCache = Infrastructure.FastCellCache.Instance;

            CachedImageRenderer.Init();

            var pInfo = ApplicationContext.PackageManager.GetPackageInfo(ApplicationContext.PackageName, 0); 
            Logger.Info(string.Format("\n\nApp start ver={0}({1})\n\n", pInfo.VersionName , pInfo.VersionCode), "OnCreate");

            // The version name the shared app shows comes from the package info read above.
            Config.VerisionNoText = pInfo.VersionName;

            // Portrait is requested directly and recorded in lockedOrientation, so
            // OnConfigurationChanged keeps it until SetOrientation is called.
            lockedOrientation = ScreenOrientation.Portrait;
            RequestedOrientation = ScreenOrientation.Portrait;
            
            // Restart is passed in as a callback, so shared code can end the process.
            LoadApplication(new App(GetDeviceInfo(), Restart, new DroidModule(this)));
        }

        protected override void OnResume()
        {
            // At most one notification action runs per resume: the register prompt is checked only
            // when no single-item message was sent.
            if (!HandleSingleNotification())
            {
                HandleRegisterNotification();
            }
            base.OnResume();
        }

        /// <summary>
        /// Collects identifiers and screen metrics for the shared app; sizes are passed in dp by
        /// dividing pixels by the display density.
        /// </summary>
        private DeviceInfo GetDeviceInfo()
        {
            var telephonyManager = (TelephonyManager)GetSystemService("phone");
            var scaleFactor = Resources.DisplayMetrics.Density;

            var display = GetSystemService(WindowService).JavaCast<IWindowManager>().DefaultDisplay;
            var manufacturer = $"{Android.OS.Build.Manufacturer} {Android.OS.Build.Model}";
            // The id falls back from the telephony device id to the build serial, then to the
            // Base64 of the UTF-8 manufacturer and model string, so it is never blank.
            var uniqueId = telephonyManager?.DeviceId;
            if (string.IsNullOrWhiteSpace(uniqueId))
            {
                uniqueId = Android.OS.Build.Serial;
            }
            if (string.IsNullOrWhiteSpace(uniqueId))
            {
                uniqueId = Convert.ToBase64String(Encoding.UTF8.GetBytes(manufacturer));
            }

            var screenRealSize = GetRealSize(display);

            var point = new Point();
            display.GetSize(point);

            // Space taken by system bars is the larger gap between real and usable size; for
            // example, real 1080x1920 and usable 1080x1794 give 126 px, which at density 3 becomes
            // 42 dp.
            var size = Math.Max(screenRealSize.X - point.X, screenRealSize.Y - point.Y);
            
            return new DeviceInfo(uniqueId, $"Android {Android.OS.Build.VERSION.Release}", manufacturer, point.X/scaleFactor, point.Y/scaleFactor, scaleFactor, GetSoftBarHeight(), size/scaleFactor, GetShadowSize());
        }

        /// <summary>
        /// Above API 16 the display reports its full physical size; otherwise its Width and Height
        /// are used as they are.
        /// </summary>
        private Point GetRealSize(Display display)
        {
            var screenRealSize = new Point();

            if ((int)Android.OS.Build.VERSION.SdkInt > 16)
            {
                display.GetRealSize(screenRealSize);
            }
            else
            {
                screenRealSize = new Point(display.Width, display.Height);
            }
            
            return screenRealSize;
        }

        /// <summary>
        /// Sends the register request when the intent asks for it or NotificationPublisher has
        /// flagged it. Both the flag and the extra are cleared, so a later resume does not send it
        /// again. Errors are swallowed and count as not handled.
        /// </summary>
        private bool HandleRegisterNotification()
        {
            try
            {
                string messageType = Intent.GetStringExtra("messageType");

                if (messageType == "register" || NotificationPublisher.NeedShowRegister)
                {
                    NotificationPublisher.NeedShowRegister = false;
                    Xamarin.Forms.MessagingCenter.Send(new EvdaLor.Services.NotificationsNeedRegister(true), "NotificationRegister");
                    Intent.RemoveExtra("messageType");
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;

        }

        /// <summary>
        /// Reads the series and single ids from the intent, falling back to values stored on
        /// MyGcmListenerService, and sends the message only when neither is -1.
        /// </summary>
        private bool HandleSingleNotification()
        {
            try
            {
                int singleId = Intent.GetIntExtra("localizedSingleId", -1);
                int seriesId = Intent.GetIntExtra("localizedSeriesId", -1);

                if (seriesId == -1)
                {
                    seriesId = MyGcmListenerService.SeriesId;
                }

                if (singleId == -1)
                {
                    singleId = MyGcmListenerService.SingleId;
                }
                
                if (seriesId!= -1 && singleId != -1)
                {
                    MessagingCenter.Send(new EvdaLor.Services.NotificationsSingleInfo(seriesId, singleId), "NotificationSingle");  
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString() , "HandleSingleNotification");
            }
            finally
            {
                // Both stored ids and both extras are cleared whether or not a message went out,
                // so each notification is acted on at most once.
                MyGcmListenerService.SeriesId = -1;
                MyGcmListenerService.SingleId = -1;
                Intent?.RemoveExtra("localizedSingleId");
                Intent?.RemoveExtra("localizedSeriesId");
            }
            return false;

        }

        /// <summary>
        /// Measures the padding of the shadow drawable. A frame with that background wraps a
        /// 500x500 px child and is measured with at most 1500 px each way. Its height beyond 502 px
        /// is returned in dp; for instance, a measured height of 530 px gives 28 px before
        /// PixelsToDp converts it.
        /// </summary>
        private double GetShadowSize()
        {
            View testView = new View(this);
            var frameLayout = new FrameLayout(this);

            frameLayout.SetBackgroundResource(Resource.Drawable.shadow);
            frameLayout.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            frameLayout.AddView(testView, new FrameLayout.LayoutParams(500, 500));

            unchecked
            {
                frameLayout.Measure(Infrastructure.ViewExtensions.MakeMeasureSpec(1500, MeasureSpecMode.AtMost),
                    Infrastructure.ViewExtensions.MakeMeasureSpec(1500, MeasureSpecMode.AtMost));
            }

            int value = frameLayout.MeasuredHeight  - 502;

            return value.PixelsToDp();   
           
        }

        /// <summary>
        /// Returns the soft bar height in dp: the larger difference between the display metrics and
        /// the configuration screen size, plus a vendor smart bar height when the manufacturer
        /// matches and its auto-hide setting is off.
        /// </summary>
        private float GetSoftBarHeight()
        {
            var metrics = Resources.DisplayMetrics;


            float meizuBottomToolbarHeight = 0;
            if (Android.OS.Build.Manufacturer.Equals("Meizu"))
            {
                // Meizu devices use their own proprietary smart bar

                var autoHide = Android.Provider.Settings.System.GetInt(ContentResolver, "mz_smartbar_auto_hide", 0) == 1;
                if (!autoHide)
                {

                    try
                    {
                        // The height is read by reflection on internal dimension resources; any
                        // failure falls back to the standard navigation bar height.
                        var c = Java.Lang.Class.ForName("com.android.internal.R$dimen");
                        var obj = c.NewInstance();
                        var field = c.GetField("mz_action_button_min_height");
                        var height = Java.Lang.Integer.ParseInt(field.Get(obj).ToString());
                        meizuBottomToolbarHeight = Resources.GetDimensionPixelSize(height) / metrics.Density;
                   
                    }
                    catch (Exception)
                    {
                        meizuBottomToolbarHeight = GetNavBarHeightPxFromRes() / metrics.Density;
                    }
                }
            }

            var winWidth = metrics.WidthPixels / metrics.Density;
            var winHeight = metrics.HeightPixels / metrics.Density;

            // Each difference is the window size in dp minus the configuration screen size; for
            // example, a 640 dp height against 616 dp gives 24.
            var w_dif = winWidth - Resources.Configuration.ScreenWidthDp;
            var h_dif = winHeight - Resources.Configuration.ScreenHeightDp;

            return Math.Max(w_dif, h_dif) + meizuBottomToolbarHeight;
        }

        /// <summary>
        /// Returns the navigation bar height in px from platform resources, or 0 when the device
        /// does not declare one, does not show one, or the lookup fails.
        /// </summary>
        private float GetNavBarHeightPxFromRes()
        {
            try
            {
                int id = Resources.GetIdentifier("config_showNavigationBar", "bool", "android");
                if (id <= 0)
                    return 0; // For phones which does NOT have the service

                // Device has a navigation bar flag
                bool hasNaviBar = Resources.GetBoolean(id);
                if (!hasNaviBar)
                    return 0; // Device does NOT show a navigation bar

                // Device shows a navigation bar!
                // --> Get the height of an existing navigation bar in the resources
                int navBarHeightId = Resources.GetIdentifier("navigation_bar_height", "dimen", "android");
                return navBarHeightId > 0 ? Resources.GetDimensionPixelSize(navBarHeightId) : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
     

        /// <summary>
        /// Shows the Forms view in a DialogRenderer fragment tagged "dialog" after removing any
        /// earlier fragment with that tag, and adds the transaction to the back stack. The view
        /// model's CloseDialogAction is pointed at the renderer, and the returned task belongs to
        /// the completion source handed to that renderer.
        /// </summary>
        public Task ShowDialog(Xamarin.Forms.View dialogContent, IDialogViewModel viewModel)
        {
            var source = new TaskCompletionSource<bool>();
            FragmentTransaction ft = FragmentManager.BeginTransaction();

            var tag = "dialog";
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag(tag);

            if (prev != null)
                ft.Remove(prev);
            ft.AddToBackStack(null);

            var dialog = new DialogRenderer(dialogContent, source, this, viewModel);

            viewModel.CloseDialogAction = dialog.CloseDialog;

            dialog.Show(ft, tag);

            return source.Task;
        }

        

        /// <summary>
        /// Returns true only on success; a user-resolvable error returns false without finishing
        /// the activity.
        /// </summary>
        private bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (!GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    Finish();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Orientation and screen size changes arrive here instead of recreating the activity, so
        /// any requested orientation that differs from the locked one is reset before the base
        /// handler runs.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            if (RequestedOrientation != lockedOrientation)
            {
                RequestedOrientation = lockedOrientation;
            }

            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Updates the locked orientation, so later configuration changes keep this one.
        /// </summary>
        public void SetOrientation(ScreenOrientation orientation)
        {
            lockedOrientation = orientation;
           
            RequestedOrientation = orientation;
        }

        /// <summary>
        /// Returns null when the focused view is a MyEditText whose AutohideByXamarinForms is
        /// false, and otherwise the real focus; CurrentFocusBase always gives the real focused
        /// view.
        /// </summary>
        public override View CurrentFocus => (base.CurrentFocus as MyEditText)?.AutohideByXamarinForms == false ? null : base.CurrentFocus;

        public View CurrentFocusBase => base.CurrentFocus;

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            ActivityResult?.Invoke(requestCode, resultCode, data);

            base.OnActivityResult(requestCode, resultCode, data);
        }

        private void OnUnhanledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {

        }

        /// <summary>
        /// Ends the app by killing its own process.
        /// </summary>
        public void Restart()
        {
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }
       
    }

    static class OrientationExtensions
    {
        /// <summary>
        /// Maps to the sensor-based Android orientations, so the screen can turn either way along
        /// that axis; any other value throws InvalidCastException.
        /// </summary>
        public static ScreenOrientation ToDroid(this Utils.ScreenOrientation orientation)
        {
            switch (orientation)
            {
                case Utils.ScreenOrientation.Landscape:
                    return ScreenOrientation.SensorLandscape;
                case Utils.ScreenOrientation.Portrait:
                    return ScreenOrientation.SensorPortrait;
                default:
                    throw new InvalidCastException();
            }
        }

        /// <summary>
        /// Converts a configuration orientation; any value other than Landscape or Portrait throws
        /// InvalidCastException.
        /// </summary>
        public static Utils.ScreenOrientation ToForms(this Orientation orientation)
        {
            switch (orientation)
            {
                case Orientation.Landscape:
                    return Utils.ScreenOrientation.Landscape;
                case Orientation.Portrait:
                    return Utils.ScreenOrientation.Portrait;
                default:
                    throw new InvalidCastException();
            }
        }
    }
}
