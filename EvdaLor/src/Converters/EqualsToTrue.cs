using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
	/// <summary>
	/// True when the value equals Parameter, or the binding's ConverterParameter when Parameter is
	/// not set. A string parameter also matches a value whose text is the same (an enum member by
	/// name).
	/// </summary>
	public class EqualsToTrue : IValueConverter
	{
		public object Parameter { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return AreEqual(value, Parameter ?? parameter);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		internal static bool AreEqual(object value, object expected)
		{
			if (Equals(value, expected))
			{
				return true;
			}
			var text = expected as string;
			return text != null && value != null && !(value is string) && value.ToString() == text;
		}
	}

	/// <summary>
	/// The negation of EqualsToTrue.
	/// </summary>
	public class NotEqualsToTrue : IValueConverter
	{
		public object Parameter { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return !EqualsToTrue.AreEqual(value, Parameter ?? parameter);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
