using Android.Content;
using EvdaLor.Utils;

namespace EvdaLor.Droid.Infrastructure
{
    /// <summary>
    /// Hands the log to a mail app by a send intent. Registered with Forms' dependency service, so
    /// it needs a parameterless constructor.
    /// </summary>
    internal class MailSender : IMailSender
    {
        private readonly MainActivity activity;

        public MailSender()
        {
            activity = MainActivity.Activity;
        }

        public void SendLog(string aderess, string title, string log)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("message/rfc822");
            intent.PutExtra(Intent.ExtraEmail, new[] { aderess });
            intent.PutExtra(Intent.ExtraSubject, title);
            intent.PutExtra(Intent.ExtraText, log);
            activity.StartActivity(intent);
        }
    }
}
