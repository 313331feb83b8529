/*
 * RootPage computes the app-wide frame once, in its static constructor: menu height, side panel
 * width, and the bounds of the bars, content areas, tab header, centred child pages, fade overlays
 * and shelf arrows, for portrait and landscape. Phone and tablet branch only for the base sizes;
 * the rest is derived from MenuHeight, PanelWidth and SubPage sizes. SubPage's setup reads no
 * RootPage value, so reading SubPage.Width here is fine.
 */
using Xamarin.Forms;


namespace EvdaLor.Const
{
	public static class RootPage//container of all pages
	{
		public static readonly double PanelWidth;
		public static readonly double PanelWidthNoPadding;
		public static readonly double MenuHeight, // like the menu
									 MenuLogoWidth, MenuLogoHeight;
		/// <summary>
		/// These three, together with MenuBarPadding and MenuBarGradientHeight below, are not
		/// readonly, so other code can change them after the constructor sets them.
		/// </summary>
		public static double MenuAvatarHeight, // height of avatar
							 MenuBackHeight, //height of back button
							 MenuFooterImageHeight; // height of heroes, bookshelf, etc. at the bottom
		public static Thickness MenuBarPadding;
		public static double MenuBarGradientHeight;

		public static readonly AbsoluteLayoutFlags Flags;

		public static readonly Rectangle PortraitViewContainerBounds,
										 LandscapeViewContainerBounds,
										 BottomBarBounds,
										 TopBarBounds,
										 TabHeaderBounds,
										 PortraitContentBounds,
										 LandscapeContentBounds,
										 PortraitContentNoHeaderBounds, // it's for Cover page cause it has Transparent header
										 PortraitWithTabsContainerBounds,
										 PortraitChildPageBounds,
										 LandscapeChildPageBounds,
										 PortraitFadeBounds,
										 LandscapeFadeBounds,
										 MenuGradientBounds;

		public static readonly double TabHeaderHeight;

		public static readonly AbsoluteLayoutFlags MenuGradientFlags,
												   BottomBarFlags;
		//Padding/Margin
		public static readonly Thickness LoaderMargin; //Логотип загрузки в библиотеке

		public static readonly double FeaturedHeight,
									  NormalButtonHeight;

		public static readonly Rectangle ShelfLeftArrowBounds,
										 ShelfRightArrowBounds;

		public static readonly double EmptyLibraryImageSize; // 150-190 on iphone5

		static RootPage()
		{
			// if iPhone
			if (General.IsPhone) {
				MenuHeight = General.PortraitWidth*0.12;
				PanelWidth = General.PortraitWidth;
				NormalButtonHeight = General.PortraitWidth*0.085; //on iPhone -out of ratio (because don't want overlap)
			} else {
				MenuHeight = General.PortraitWidth*0.063;

				// On iOS tablets the panel width is the smaller of two limits: one from the
				// landscape height left after two menu bars, and half of General.Height less six
				// spacings.
				if(Device.OS==TargetPlatform.iOS) {
					const double CoverFactor = 3.3551410788381744;
					var height = General.LandscapeHeight - 2 * MenuHeight;
					PanelWidth = System.Math.Min((height - 10.618257261410788 * General.Spacing) / CoverFactor * 2.66 + 5 * General.Spacing, (General.Height - 6 * General.Spacing) / 2d);

				}
				else {
					// On other platforms the panel takes the smaller of a height-based limit and
					// one from the landscape height left after two menu bars.
					var t1 = (General.Height - 3 * General.Spacing) / 2; // by height
					var t2 = (General.LandscapeHeight - 2 * MenuHeight - 7 * General.Spacing + 2.4648 * General.Spacing - SubPage.Width*0.065) / 1.2256;
					PanelWidth = System.Math.Min(t1, t2);
				}

				// This equals SubPage.Width*0.085 on a tablet, since SubPage.Width there is
				// LandscapeHeight*0.9*0.77; on a phone both use PortraitWidth*0.085.
				NormalButtonHeight = General.LandscapeHeight*0.9*0.77*0.085;
			}

			PanelWidthNoPadding = PanelWidth - 2 * General.Spacing;
			TabHeaderHeight = MenuHeight*0.66;
			MenuBarGradientHeight = MenuHeight*0.24+1;
			// On a phone, where MenuHeight is 0.12 of the portrait width, this gives 0.07 of that
			// width; the logo width keeps a 4.62 to 1 ratio.
			MenuLogoHeight = MenuHeight*0.07/0.12;
			MenuLogoWidth = (MenuLogoHeight)*4.62;
			MenuAvatarHeight = MenuHeight*0.84;
			MenuBarPadding = new Thickness(General.Spacing, 0);
			MenuBackHeight = MenuHeight*0.48;
			MenuFooterImageHeight = MenuHeight*0.77;


			Flags = AbsoluteLayoutFlags.WidthProportional;
			PortraitViewContainerBounds = new Rectangle(0, 0, 1, General.PortraitHeight-MenuHeight);
			LandscapeViewContainerBounds = new Rectangle(0, 0, 1, General.LandscapeHeight-MenuHeight);


			TopBarBounds = new Rectangle(0, 0, 1, MenuHeight);
			// TopBarBounds.Bottom equals MenuHeight, so the content starts under the top bar and
			// its height leaves one more MenuHeight free below: height 568 and menu 38.4 give Y
			// 38.4 and height 491.2.
			PortraitContentBounds = new Rectangle(0, TopBarBounds.Bottom, 1, General.PortraitHeight-MenuHeight - TopBarBounds.Bottom);
			LandscapeContentBounds = new Rectangle(0, TopBarBounds.Bottom, 1, General.LandscapeHeight-MenuHeight - TopBarBounds.Bottom);
			PortraitContentNoHeaderBounds = new Rectangle(0, 0, 1, General.PortraitHeight-MenuHeight);

			// YProportional makes Y 1 bottom-align the bar.
			BottomBarBounds = new Rectangle(0, 1, 1, MenuHeight);
			BottomBarFlags = AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional;

			TabHeaderBounds = new Rectangle(0, TopBarBounds.Bottom, 1, TabHeaderHeight);
			PortraitWithTabsContainerBounds = new Rectangle(0, TabHeaderBounds.Bottom, 1, General.PortraitHeight - MenuHeight - TabHeaderBounds.Bottom);
			// Child pages are centred: the space left after the page and its shadow is split in
			// half. A width of 768, shadow of 20 and page of 500 give X 124 and a width of 520.
			var pageX = (General.PortraitWidth- General.ShadowSizeTotal - SubPage.Width)/2;
			var pageY =	 (General.PortraitHeight - General.ShadowSizeTotal - SubPage.Height)/2;
			var pageXL = (General.LandscapeWidth - General.ShadowSizeTotal - SubPage.Width) / 2;
			var pageYL = (General.LandscapeHeight - General.ShadowSizeTotal - SubPage.Height) / 2;
			PortraitChildPageBounds = new Rectangle(pageX, pageY, SubPage.Width +General.ShadowSizeTotal, SubPage.Height+ General.ShadowSizeTotal);
			LandscapeChildPageBounds = new Rectangle(pageXL, pageYL, SubPage.Width + General.ShadowSizeTotal, SubPage.Height + General.ShadowSizeTotal);
			PortraitFadeBounds = new Rectangle(0, 0, General.PortraitWidth, General.PortraitHeight);
			LandscapeFadeBounds = new Rectangle(0, 0, General.LandscapeWidth, General.LandscapeHeight);
			if(General.IsPhone)
            {
				MenuGradientBounds = new Rectangle(-General.Spacing, -General.Spacing, General.PortraitWidth, + General.Spacing);
				MenuGradientFlags = AbsoluteLayoutFlags.None;
			}
            else
                {
				MenuGradientBounds = new Rectangle(0, PortraitViewContainerBounds.Bottom-General.Spacing, 1, General.Spacing);
				MenuGradientFlags = AbsoluteLayoutFlags.WidthProportional;
			}

			LoaderMargin = new Thickness(0, -MenuHeight/2, 0, 0);

			// Keeps a 964 by 390 proportion for the featured block.
			FeaturedHeight = PanelWidth*390/964; //in library

			// The arrow height is 0.06 of the sub-page width, and its width is 38/42 of that
			// height; the right arrow copies the same size.
			ShelfLeftArrowBounds = new Rectangle(0, 0.5, SubPage.Width*0.06*38/42, SubPage.Width*0.06);
			ShelfRightArrowBounds = new Rectangle(1, 0.5, ShelfLeftArrowBounds.Width, ShelfLeftArrowBounds.Height);
			EmptyLibraryImageSize = PanelWidth/2; //150-190 on iphone5
		}

		/// <summary>
		/// Builds a new centred rectangle on each read, using MenuHeight and the sub-page width
		/// less two spacings.
		/// </summary>
		public static Rectangle BottomIconsRect => new Rectangle(0.5, 0.5, SubPage.Width - 2 * General.Spacing, MenuHeight);
	}
}
