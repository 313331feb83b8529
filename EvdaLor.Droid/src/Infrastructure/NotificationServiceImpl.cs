using System;
using Android.App;
using Android.Content;
using EvdaLor.Navigation;
using EvdaLor.Services;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Reminds a user who has not registered: while registration is needed an alarm stands to show
    /// the register notification (NotificationPublisher) a day later; once it is not, the alarm is
    /// cancelled.
    /// </summary>
    class NotificationServiceImpl : NotificationService
    {
        private static readonly TimeSpan RegisterReminderDelay = TimeSpan.FromDays(1);

        private readonly MainActivity activity;

        public NotificationServiceImpl(MainActivity activity, IUIFacadeService uiFacadeService, IContentService contentService, IRemoteRepository remoteRepository)
            : base(uiFacadeService, contentService, remoteRepository)
        {
            this.activity = activity;
        }

        protected override void SetNeedRegisterOverride(bool needSenedRegister, string title, string message)
        {
            var alarmManager = (AlarmManager)activity.GetSystemService(Context.AlarmService);
            var pendingIntent = NotificationPublisher.CreateRegisterIntent(activity, title, message);

            // Each call moves the reminder a full delay ahead, so it comes a day after the app was
            // last seen without a registered user.
            alarmManager.Cancel(pendingIntent);
            if (needSenedRegister)
            {
                var triggerAt = Java.Lang.JavaSystem.CurrentTimeMillis() + (long)RegisterReminderDelay.TotalMilliseconds;
                alarmManager.Set(AlarmType.RtcWakeup, triggerAt, pendingIntent);
            }
        }
    }
}
