/*
 * NewsLayout sets the sizes, padding and spacing for news cards in the root list and on the
 * details page. It picks phone or tablet values once, in the static constructor.
 */
using Xamarin.Forms;


namespace EvdaLor.Const
{
	public static class NewsLayout
	{
		public static readonly AbsoluteLayoutFlags Flags;

		public static readonly double RootNewsSpacing;
		public static readonly Thickness RootNewsPadding, RootNewsImagePadding;
		public static readonly double NewsRootWidth;

		public static readonly double NewsDetailsWidth;
		public static readonly Thickness NewsDetailsImagePadding, NewsDetailsCellPadding;

		public static readonly double NewsRootHeight, NewsDetailsHeight, ZiggiHeight, NewsFooterHeight;
		public static readonly Thickness RootNewsSpacingMarginTop;


		static NewsLayout()
		{
			Flags = AbsoluteLayoutFlags.None;

			NewsDetailsImagePadding = General.LeftRightPaddingNeg;
			NewsDetailsCellPadding = General.LeftRightBottomPadding;

			if(General.IsPhone) {
				RootNewsPadding = General.Padding;
				NewsRootWidth = SubPage.Width;
				NewsRootHeight = NewsRootWidth*0.77;
				RootNewsImagePadding = General.LeftRightPaddingNeg;
				RootNewsSpacing = General.Spacing;
			} else {
				RootNewsPadding = new Thickness(2*General.Spacing);
				// On a tablet the card fits inside the panel minus its own padding of two spacings
				// per side: PanelWidth 400 and Spacing 8 give a card 368 wide and 283.36 high.
				NewsRootWidth = RootPage.PanelWidth - RootNewsPadding.HorizontalThickness;
				NewsRootHeight = NewsRootWidth*0.77;
				RootNewsImagePadding = new Thickness(0);
				RootNewsSpacing = General.HalfSpacing;
			}
			// Details cards use the full sub-page width with the same 0.77 ratio on both device
			// kinds.
			NewsDetailsWidth = SubPage.Width;
			NewsDetailsHeight = NewsDetailsWidth*0.77;

			ZiggiHeight = SubPage.Width*0.056;
			NewsFooterHeight = SubPage.Width*0.07;

			RootNewsSpacingMarginTop = new Thickness(0, RootNewsSpacing, 0, 0);

		}
	}
}
