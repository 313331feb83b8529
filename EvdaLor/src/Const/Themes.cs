/*
 * Exposes the app's shared colors and a shared InvertBool converter, most of them read once from
 * Application.Current.Resources when Themes is first touched. Application.Current must exist and
 * its resources must hold every key used here as a Color. A missing key or a wrong type makes the
 * type initializer throw, and Themes then stays unusable for the rest of the process.
 */
using Xamarin.Forms;
using EvdaLor.Converters;

namespace EvdaLor.Const
{
	public static class Themes
	{
		public static readonly Color PageBackLightColor = (Color)Application.Current.Resources["EnabledGrey"];
		public static readonly Color PageBackMediumColor = (Color)Application.Current.Resources["StartPageBackground"];
		public static readonly Color ReviewBackColor = (Color)Application.Current.Resources["ReviewBackgroundColor"];
		/// <summary>
		/// Fixed colors come from RGB literals rather than resources, so they ignore any
		/// resource-dictionary theme.
		/// </summary>
		public static readonly Color AccordionHeaderColor = Color.FromRgb (181, 177, 176);

		public static readonly Color BlueFontColor = (Color)Application.Current.Resources ["Blue"];
		public static readonly Color DarkFontColor = (Color)Application.Current.Resources ["DarkFontColor"];
		public static readonly Color WhiteFontColor = (Color)Application.Current.Resources ["WhiteFontColor"];
		public static readonly Color GreyFontColor = (Color)Application.Current.Resources ["GreyFontColor"];
		public static readonly Color DarkGreyFontColor = (Color)Application.Current.Resources ["DarkGreyFontColor"];
		public static readonly Color OrangeFontColor = (Color)Application.Current.Resources ["Orange"];
		public static readonly Color YellowFontColor = Color.FromRgb (253, 241, 0);

		/// <summary>
		/// One converter instance is shared by every binding that uses it.
		/// </summary>
		public static readonly IValueConverter InvertBoolConverter = new InvertBool ();

		/// <summary>
		/// Field initializers run in textual order, so AccordionHeaderColor must stay above these
		/// two or they would get the default Color value.
		/// </summary>
		public static readonly Color GreyNormalColor = AccordionHeaderColor;
		public static readonly Color GreyPressedColor = AccordionHeaderColor;

		public static readonly Color GreenPressedColor = (Color)Application.Current.Resources ["GreenPressed"];
		public static readonly Color GreenNormalColor = (Color)Application.Current.Resources ["Green"];

		public static readonly Color BluePressedColor = (Color)Application.Current.Resources["BluePressed"];
		/// <summary>
		/// Reads the same Blue resource as BlueFontColor.
		/// </summary>
		public static readonly Color BlueNormalColor = (Color)Application.Current.Resources["Blue"];

		public static readonly Color WhitePressedColor = (Color)Application.Current.Resources["WhiteButtonActive"];
		public static readonly Color WhiteNormalColor = (Color)Application.Current.Resources["WhiteButtonNormal"];

		public static readonly Color RedPressedColor = (Color)Application.Current.Resources["RedPressed"];
		public static readonly Color RedNormalColor = (Color)Application.Current.Resources["Red"];
		public static readonly Color RedNotificationColor = Color.FromRgb (255, 0, 73);

		public static readonly Color SearchBarColor = Color.FromRgb (39, 39, 39);

		public static readonly Color ReaderPromotionBackColor = Color.FromRgb (44, 44, 44);
	}
}
