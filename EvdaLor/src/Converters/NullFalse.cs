using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
	/// <summary>
	/// false for null, true for any other value.
	/// </summary>
	public class NullFalse : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value != null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
