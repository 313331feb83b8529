/*
 * SubPage sets the size of the framed page that child screens draw in, plus its top bar, content
 * area, loader, activity indicator and logo sizes. A phone uses the whole portrait screen; a
 * tablet uses 90% of the landscape height, with a width of 0.77 of that. The shared values after
 * the branch derive from whichever size was chosen. No Const class other than General is read
 * here, so the others can use these values in their own static constructors.
 */
using Xamarin.Forms;


namespace EvdaLor.Const
{
	public static class SubPage //container of page with Const.General.DoubleSpacing border
	{
		public static readonly double MenuTextWidth;
		public static readonly Thickness MenuBarPadding;
		public static readonly double MenuHeight;  // like the menu
		public static readonly double BackHeight; // height of back button
		public static readonly double Width, WidthWithoutPadding; // size of content without spacing
		public static readonly double Height, ContentHeight;
		public static readonly AbsoluteLayoutFlags Flags;
		public static readonly Rectangle FullPageRect,
			FullScreenPageContentBounds, 
			TopBarBounds, ContentBounds;
		public static readonly Rectangle FullScreenPageBounds;
		public static readonly AbsoluteLayoutFlags FullScreenPageFlags;
		public static readonly AbsoluteLayoutFlags ActivityFlags;
		public static readonly Rectangle ActivityBounds;

		public static readonly Thickness WithMenuMargin;
		public static readonly double MenuLogoWidth,
									  MenuLogoHeight,
									  NormalButtonHeight,
									  LoaderHeight;


		static SubPage()
		{
			if(General.IsPhone) {
				MenuHeight = General.PortraitWidth*0.12;
				Height = General.PortraitHeight; //some buttons 0.8*Height>General.LandscapeHeight*0.9
				Width = General.PortraitWidth;

				TopBarBounds = new Rectangle(0, 0, 1, MenuHeight);
				// On a phone the content starts under the top bar and stops one MenuHeight above
				// the page's bottom.
				ContentBounds = new Rectangle(0, TopBarBounds.Bottom, 1, Height - MenuHeight - TopBarBounds.Bottom);
				FullPageRect = new Rectangle(0, 0, Width, Height);
				FullScreenPageContentBounds = new Rectangle(0, TopBarBounds.Bottom, 1, Height - TopBarBounds.Bottom);

				LoaderHeight = General.PortraitWidth*0.12;
			} else {
				MenuHeight = General.PortraitWidth*0.063;
				// A landscape height of 768 gives a page 691.2 high and 532.2 wide, and its
				// content runs to the bottom edge.
				Height = General.LandscapeHeight*0.9;
				Width = Height*0.77; //А4 format: 240/297=0.809 like pages in books and reader's width

				TopBarBounds = new Rectangle(0, 0, 1, MenuHeight);
				ContentBounds = new Rectangle(0, TopBarBounds.Bottom, 1, Height - TopBarBounds.Bottom);
				FullPageRect = new Rectangle(0, 0, Width, Height);
				FullScreenPageContentBounds = ContentBounds;

				LoaderHeight = General.PortraitWidth*0.063;
			}

			WidthWithoutPadding = Width - 2 * General.Spacing;
			ContentHeight = ContentBounds.Height;
			MenuBarPadding = new Thickness(General.Spacing, 0);
			BackHeight = MenuHeight*0.48;
			Flags = AbsoluteLayoutFlags.WidthProportional;

			// XProportional centres it horizontally; Y is absolute, at the middle of the content
			// area shifted up by 10.
			ActivityBounds = new Rectangle(0.5, MenuHeight + ContentBounds.Height/2 - 10, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize);
			ActivityFlags = AbsoluteLayoutFlags.XProportional;
			FullScreenPageBounds = new Rectangle(0, 0, 1, General.PortraitHeight);
			FullScreenPageFlags = AbsoluteLayoutFlags.WidthProportional;
			WithMenuMargin = new Thickness(0, MenuHeight/2, 0, 0);

			// The logo height is 0.7 of MenuHeight, and the width keeps the 4.62 to 1 ratio.
			MenuLogoHeight = MenuHeight*0.7;
			MenuLogoWidth = (MenuLogoHeight)*4.62;
			NormalButtonHeight = Width*0.085;

			// Eighty percent of the width left after General's left and right padding.
			MenuTextWidth = (Width - Const.General.LeftRightPadding.HorizontalThickness) * 0.8;
		}
	}
}
