using Android.App;
using Android.Content;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// The register reminder: the alarm that NotificationServiceImpl sets goes off here, and the
    /// reminder shows as a notification that opens MainActivity with messageType "register".
    /// NeedShowRegister is set as well, so MainActivity shows the register message on its next
    /// resume however the app is opened.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    class NotificationPublisher : BroadcastReceiver
    {
        private const int RegisterNotificationId = 2;
        private const string TitleKey = "title";
        private const string MessageKey = "message";

        public static bool NeedShowRegister { get; set; }

        /// <summary>
        /// The broadcast the alarm sends; the same request code makes it the same pending intent,
        /// so a new reminder replaces the old one and Cancel finds it.
        /// </summary>
        public static PendingIntent CreateRegisterIntent(Context context, string title, string message)
        {
            var intent = new Intent(context, typeof(NotificationPublisher));
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(MessageKey, message);
            return PendingIntent.GetBroadcast(context, RegisterNotificationId, intent, PendingIntentFlags.UpdateCurrent);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            NeedShowRegister = true;

            var mainIntent = new Intent(context, typeof(MainActivity));
            mainIntent.AddFlags(ActivityFlags.ClearTop);
            mainIntent.PutExtra("messageType", "register");
            var pendingIntent = PendingIntent.GetActivity(context, RegisterNotificationId, mainIntent, PendingIntentFlags.UpdateCurrent);

            var notification = new Notification.Builder(context)
                .SetSmallIcon(Resource.Drawable.icon)
                .SetContentTitle(intent.GetStringExtra(TitleKey))
                .SetContentText(intent.GetStringExtra(MessageKey))
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .Build();

            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            notificationManager.Notify(RegisterNotificationId, notification);
        }
    }
}
