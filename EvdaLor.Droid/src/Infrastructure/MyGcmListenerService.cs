using System;
using Android.App;
using Android.Content;
using Android.Gms.Gcm;
using Android.OS;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Receives the "new single" pushes. The ids are kept in the statics too, so MainActivity.OnResume
    /// also finds them when the app is opened some other way than through the notification; it
    /// resets them to -1 once handled.
    /// </summary>
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
    class MyGcmListenerService : GcmListenerService
    {
        private const int SingleNotificationId = 1;

        public static int SeriesId = -1;
        public static int SingleId = -1;

        /// <summary>
        /// The push carries "message" and the ids "localizedSingleId" and "localizedSeriesId" as
        /// text; a push without both ids only shows its message.
        /// </summary>
        public override void OnMessageReceived(string from, Bundle data)
        {
            try
            {
                var message = data.GetString("message");
                int singleId;
                int seriesId;
                if (!int.TryParse(data.GetString("localizedSingleId"), out singleId) || !int.TryParse(data.GetString("localizedSeriesId"), out seriesId))
                {
                    singleId = -1;
                    seriesId = -1;
                }
                else
                {
                    SingleId = singleId;
                    SeriesId = seriesId;
                }

                SendNotification(message, singleId, seriesId);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString(), "OnMessageReceived");
            }
        }

        private void SendNotification(string message, int singleId, int seriesId)
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.PutExtra("localizedSingleId", singleId);
            intent.PutExtra("localizedSeriesId", seriesId);
            var pendingIntent = PendingIntent.GetActivity(this, SingleNotificationId, intent, PendingIntentFlags.UpdateCurrent);

            var notification = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.icon)
                .SetContentTitle("EvdaLor")
                .SetContentText(message)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .Build();

            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            notificationManager.Notify(SingleNotificationId, notification);
        }
    }
}
