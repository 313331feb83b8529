using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
	/// <summary>
	/// Negates a bool, both ways. Anything that is not true (null included) gives true.
	/// </summary>
	public class InvertBool : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return !(value is bool && (bool) value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return !(value is bool && (bool) value);
		}
	}
}
