/*
 * Reports whether a bound collection has more items than a threshold taken from the converter
 * parameter, so an arrow can be shown only when there is more to scroll to.
 */
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.General
{
    internal class ArrowVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var temp = value as ICollection;
            int count;
            // A missing or non-integer parameter makes the threshold 1; with parameter "3", four
            // items give true and three give false.
            if (parameter == null || !int.TryParse(parameter.ToString(), out count))
            {
                count = 1;
            }

            return temp != null && temp.Count > count;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
