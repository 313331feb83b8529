/*
 * Binding converter that gives true for a string with at least one non-whitespace character; null,
 * non-string values, empty and whitespace give false, and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
    public class StringEmptyFalse : IValueConverter
    {
        public object Convert(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrWhiteSpace(value as string);
        }

        public object ConvertBack(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
