/*
 * Invisible button that hides a gesture: after a quick run of taps it asks whether to email the
 * support log. If the user agrees, it sends the custom storage logger's text, with the user's
 * nickname in the subject. It does nothing when no IMailSender is registered.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.Const;
using EvdaLor.Localization;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets
{
	class SendLogWidget : Button
	{
		#region Fields

		private int clickCount;
		private readonly TimeSpan delay = TimeSpan.FromSeconds(Config.TapToShowHiddenDelaySec);
		private DateTime lactClickTime = DateTime.MinValue;

		#endregion

		public SendLogWidget()
		{
			BackgroundColor = Color.Transparent;
			BorderColor = Color.Transparent;
			TextColor = Color.Transparent;

			Clicked += OnClicked;
        }

		private async void OnClicked(object sender, EventArgs eventArgs)
		{
            if (!CheckNeedSend())
                return;

            var mailSender = DependencyService.Get<IMailSender>();
            if (mailSender != null)
            {
            	var result = await DialogService.DisplayAlertStatic(AppResources.SupportMailDialogTitle,
            		AppResources.SupportMailDialogMessage, AppResources.Yes, AppResources.No);
            	if (!result)
            		return;
            }
            else
            	return;

            await Task.Delay(500);

            // If no CustomStorageLogger exists, nothing is sent even after the user agreed.
            var logger = Logger.GetLoggers<Logger.CustomStorageLogger>().FirstOrDefault();
            if (logger != null)
                mailSender.SendLog(
                    Config.SuppurtEmailPath,
                    $"{AppResources.SupportMailTitle}(user: {UserService.NickName})", logger.Storage?.GetLog() ?? string.Empty);
        }

		/// <summary>
		/// A tap counts only if it comes within delay of the previous one. For example, with
		/// TapToShowHiddenCount of 5, the first tap sets 0 and taps two to five raise the count to
		/// 4, so the fifth tap returns true.
		/// </summary>
		private bool CheckNeedSend()
		{
			var now = DateTime.Now;
			if ((now - lactClickTime) > delay)
			{
				clickCount = 0;
			}
			else
			{
				if (++clickCount == Config.TapToShowHiddenCount - 1)
				{
					clickCount = 0;
					return true;
				}
			}
			lactClickTime = now;
			return false;
		}

	}
}
