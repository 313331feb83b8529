/*
 * Reader lays out the reader's menu bar, its close and menu buttons, and the widths of the series
 * and single covers. It picks phone or tablet sizes, and it shrinks the cover widths when their
 * sum would pass the portrait height.
 */
using Xamarin.Forms;


namespace EvdaLor.Const
{
	public static class Reader
	{
		public static readonly double CloseButtonXTranslate, CloseButtonYTranslate;
		public static readonly Rectangle CloseButtonImageBounds, CloseButtonBounds;
		public static readonly AbsoluteLayoutFlags CloseButtonFlags;

		public static readonly double MenuButtonXTranslate, MenuButtonYTranslate;
		public static readonly Rectangle MenuButtonImageBounds, MenuButtonBounds;
		public static readonly AbsoluteLayoutFlags MenuButtonFlags;

		public static readonly double ReaderMenuBarHeight, ReaderMenuButtonHeight, CurrentSeriesCoverWidth,
			CurrentSeriesTotalWidth,
			NextSingleCoverWidth,
			NextSingleTotalWidth,
			RelatedSingleCoverWidth,
			RelatedSingleTotalWidth;

		public static readonly Thickness ReviewPadding; // to start below Reader menu on PhoneLandscape


		static Reader()
		{
			if(General.IsPhone) {
				ReaderMenuBarHeight = General.PortraitWidth*0.17;
			} else {
				ReaderMenuBarHeight = General.PortraitWidth*0.17/2;
			}
			ReaderMenuButtonHeight = ReaderMenuBarHeight*0.45;

			// With PositionProportional, X 1 pins the close button to the right edge and Y 0.5
			// centres it vertically; its width is the icon plus one spacing on each side.
			CloseButtonBounds=new Rectangle(1, 0.5, 2*General.Spacing+ReaderMenuButtonHeight, ReaderMenuBarHeight);
			CloseButtonFlags=AbsoluteLayoutFlags.PositionProportional;
			// The icon is inset by one spacing and centred vertically: a bar of 40 gives an icon
			// of 18 and a top of (40-18)/2 = 11.
			CloseButtonImageBounds = new Rectangle(General.Spacing, (ReaderMenuBarHeight-ReaderMenuButtonHeight)/2, ReaderMenuButtonHeight, ReaderMenuButtonHeight);
			CloseButtonXTranslate=General.Spacing;
			CloseButtonYTranslate=-General.Spacing;

			MenuButtonBounds=new Rectangle(0, General.Spacing, 2*General.Spacing+ReaderMenuButtonHeight, ReaderMenuBarHeight);
			MenuButtonFlags=AbsoluteLayoutFlags.None;
			MenuButtonImageBounds = new Rectangle(General.Spacing, (ReaderMenuBarHeight-ReaderMenuButtonHeight)/2, ReaderMenuButtonHeight, ReaderMenuButtonHeight);
			MenuButtonXTranslate=-General.Spacing;
			MenuButtonYTranslate=-General.Spacing;

			var pw = General.PortraitWidth;
			CurrentSeriesTotalWidth = pw*0.745; 
			RelatedSingleTotalWidth = pw*0.27*3+2*General.Spacing* (General.IsPhone ? 1 : 2);
			// If the current series and related widths together exceed PortraitHeight, pw is
			// scaled by height over that sum and both totals are recomputed. Only the pw-based
			// parts shrink; the spacing term stays fixed. Phone example: pw 320, Spacing 8 and
			// height 480 give 238.4 + 275.2 = 513.6, so pw becomes 299.07.
			if(CurrentSeriesTotalWidth+RelatedSingleTotalWidth>General.PortraitHeight) {
				pw = pw*General.PortraitHeight/(CurrentSeriesTotalWidth+RelatedSingleTotalWidth);
				CurrentSeriesTotalWidth = pw*0.745;
				RelatedSingleTotalWidth = pw*0.27*3+2*General.Spacing* (General.IsPhone ? 1 : 2);
			}
			// These widths use pw after any scaling above.
			NextSingleTotalWidth = pw*0.63;
			CurrentSeriesCoverWidth = pw*0.595;
			NextSingleCoverWidth = pw*0.33;
			RelatedSingleCoverWidth = pw*0.27;

			ReviewPadding = new Thickness(0, ReaderMenuBarHeight, 0, 0);
		}
	}
}
