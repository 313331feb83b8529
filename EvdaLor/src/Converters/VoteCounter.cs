using System;
using System.Globalization;
using EvdaLor.Localization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
	/// <summary>
	/// Turns a number of votes (an int) into text in the current language, e.g. "12 votes".
	/// </summary>
	public class VoteCounter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is int))
			{
				return string.Empty;
			}
			var count = (int) value;
			return count + " " + LanguageHelper.Translate(count.Pluralize("голосов;голос;голоса;голосов"), count == 1 ? "vote" : "votes");
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
