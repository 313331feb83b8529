/*
 * Derives the font size scale and the platform font names once, on first access, from screen
 * metrics in General (and RootPage.PanelWidth on tablets), so General.Initialize must have run
 * first.
 */
using Xamarin.Forms;

namespace EvdaLor.Const
{
	public static class Fonts
	{
		public static string RegularFont { get; private set; }
		public static string BoldFont { get; private set; }
		public static string LightFont { get; private set; }

		public static readonly double ExtraSmallFontSize;
		public static readonly double SmallFontSize;
		public static readonly double MediumFontSize;
		public static readonly double LargeFontSize;
		public static readonly double ExtraLargeFontSize;

		public static readonly double HeaderSingleLineFontsSize;

		static Fonts()
		{
            int minFontSize = General.IsPhone ? 11 : 13;

			if (Device.OS == TargetPlatform.iOS && !General.IsPhone) {
				minFontSize = 11;
			}

			// Phones scale the minimum size by PortraitWidth/384; e.g. PortraitWidth 768 gives 22,
			// so Small 22, Medium 27, Large 33 and ExtraLarge 38 after truncation, and ExtraSmall
			// about 18.02, untruncated.
			double fontSize = General.IsPhone
				? minFontSize * General.PortraitWidth / 384
				: minFontSize * General.PortraitWidth / 384 / 1.66 *
				  (RootPage.PanelWidth / ((General.Height - 3 * General.Spacing) / 2));

			SmallFontSize = (int)fontSize;
			ExtraSmallFontSize = fontSize * 1.25 / 29 * 19;
			MediumFontSize = (int)(fontSize * 1.25);
			LargeFontSize = (int)(fontSize * 1.5);
			ExtraLargeFontSize = (int)(fontSize * 1.75);

			// The first action runs on iOS and the second on Android; elsewhere neither runs and
			// the font names stay null.
			Device.OnPlatform (() => {
				//iOS
				BoldFont = "OpenSans-CondensedBold";
				RegularFont = "OpenSans";
				LightFont = "OpenSans-CondensedLight";


			}, () => {
				//Android
				BoldFont = "OpenSans-CondBold.ttf";
				RegularFont = "OpenSans-Regular.ttf";
				LightFont = "OpenSans-CondLight.ttf";
			});

			if (General.IsPhone) {
				HeaderSingleLineFontsSize = ExtraLargeFontSize / 0.74;
			}
			else
			{
				HeaderSingleLineFontsSize = ExtraLargeFontSize;
			}
		}
	}
}
