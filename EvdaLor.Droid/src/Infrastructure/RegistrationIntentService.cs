using System;
using Android.App;
using Android.Content;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using EvdaLor.Const;
using Logger = EvdaLor.Utils.Logger;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Gets this install's push token from Google Cloud Messaging off the UI thread and hands it to
    /// the shared app, which sends it to the server with the next request. MainActivity starts it
    /// when Play Services are available.
    /// </summary>
    [Service(Exported = false)]
    class RegistrationIntentService : IntentService
    {
        private static readonly object Locker = new object();

        public RegistrationIntentService() : base("RegistrationIntentService")
        {
        }

        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                // One registration at a time: the token call blocks while it talks to Google.
                lock (Locker)
                {
                    var instanceId = InstanceID.GetInstance(this);
                    var token = instanceId.GetToken(Config.NotificationAppId, GoogleCloudMessaging.InstanceIdScope, null);

                    Logger.Info("GCM token received", "OnHandleIntent");
                    App.NotificationToken = token;
                }
            }
            catch (Exception ex)
            {
                // Without a token the app works on; it just gets no pushes until the next start.
                Logger.Error(ex.ToString(), "OnHandleIntent");
            }
        }
    }
}
