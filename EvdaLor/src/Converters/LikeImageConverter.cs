using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Converters
{
	/// <summary>
	/// The like icon for IsLiked: the "liked" icon when true, the "not liked" one otherwise.
	/// </summary>
	public class LikeImageConverter : IValueConverter
	{
		public const string LikedImage = "ico_like_on.png";
		public const string NotLikedImage = "ico_like_off.png";

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return ImageSource.FromFile(value is bool && (bool) value ? LikedImage : NotLikedImage);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
