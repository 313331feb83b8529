using System;
using System.Globalization;
using EvdaLor.Localization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
	/// <summary>
	/// Turns the time since an event (a TimeSpan) into short text in the current language: "now",
	/// "5 min", "3 h", "2 days", then the date for anything older than a week.
	/// </summary>
	public class ElapsedTime : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is TimeSpan ? Convert((TimeSpan) value) : string.Empty;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public static string Convert(TimeSpan elapsed)
		{
			if (elapsed.TotalMinutes < 1)
			{
				return LanguageHelper.Translate("сейчас", "now");
			}
			if (elapsed.TotalHours < 1)
			{
				return (int) elapsed.TotalMinutes + " " + LanguageHelper.Translate("мин", "min");
			}
			if (elapsed.TotalDays < 1)
			{
				return (int) elapsed.TotalHours + " " + LanguageHelper.Translate("ч", "h");
			}
			if (elapsed.TotalDays < 7)
			{
				var days = (int) elapsed.TotalDays;
				return days + " " + LanguageHelper.Translate(days.Pluralize("дней;день;дня;дней"), days == 1 ? "day" : "days");
			}
			return (DateTime.Now - elapsed).ToString("d", CultureInfo.CurrentCulture);
		}
	}
}
