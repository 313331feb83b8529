/*
 * Turns a bound flag into an opacity for one-way bindings. A boxed true gives 1.0, while null or
 * any non-bool value gives 0.0, and ConvertBack always throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
	/// <summary>
	/// true gives opacity 1 (shown), anything else 0 (hidden).
	/// </summary>
	public class BoolToOpacity : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is bool && (bool) value ? 1d : 0d;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
