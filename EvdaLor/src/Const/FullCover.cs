/*
 * FullCover derives, in one static constructor, the sizes and rectangles for a full-width cover
 * header on a sub-page. These are the image heights for the series and single variants, the black
 * boxes behind them, and the rating, button, age, info and state blocks laid over them. Most
 * values are fixed fractions of SubPage.Width, so they scale together.
 */
using Xamarin.Forms;


namespace EvdaLor.Const
{
	public static class FullCover
	{
		public static readonly Thickness CoverPadding;

		public static readonly double SeriesHeight, SingleHeight,
			BlockWidth, AgeWidth, ZoomWidth,  ZoomYShift, InfoHeight, StarsWidth, DetailsHeight, DiscountWidth, InfoBlockHeight, SeriesInfoBlockHeight, ButtonHeight, RatingWidth;
		public static readonly AbsoluteLayoutFlags BlackBoxFlags;
		public static readonly Rectangle SeriesBlackBox, SingleBlackBox, ButtonBounds,RatingBounds, SeriesRatingBounds, SeriesLogoBounds, AgeBounds, InfoBounds, StateBounds;

		public static readonly int MinFoliantContentsCount;
		public static readonly double AccordionHeaderHeight;


		static FullCover()
		{
			BlackBoxFlags = AbsoluteLayoutFlags.WidthProportional;
			MinFoliantContentsCount = 3;
			var offset = General.Spacing;
			var SubpageWidth = SubPage.Width;


			//negative padding for full image 
			CoverPadding = new Thickness(-offset, -offset, -offset, 0);
			SeriesHeight = SubpageWidth*0.514;
			SingleHeight = SubpageWidth*0.765;
			// Each box starts one full SubPage.Width above the top and ends at the image height:
			// width 320 gives Y -320 and a bottom at 164.48 for a series. BlackBoxFlags makes its
			// width of 1 span the whole width.
			SeriesBlackBox = new Rectangle(0, -SubpageWidth, 1, SeriesHeight+SubpageWidth);
			SingleBlackBox = new Rectangle(0, -SubpageWidth, 1, SingleHeight+SubpageWidth);

			ButtonHeight = SubPage.Width * 0.085;
			RatingWidth = SubPage.Width * 0.36;
			ZoomWidth = SubpageWidth*0.04;
			InfoHeight = SubpageWidth*0.1;
			// Moves the zoom icon up past the info strip plus two spacings.
			ZoomYShift = -InfoHeight-2*offset;
			DetailsHeight = SubpageWidth*0.22;
			StarsWidth = SubpageWidth*0.45;
			AgeWidth = SubpageWidth*0.06;
			DiscountWidth = SubpageWidth*0.15;
			var SeriesInfoBlockSize = SubPage.Width*0.06;
			SeriesInfoBlockHeight=SeriesInfoBlockSize;
			BlockWidth = SubPage.Width * 0.445;
			InfoBlockHeight = SubPage.Width*0.247-2*General.Spacing;

			RatingBounds = new Rectangle(0, 0, RatingWidth, ButtonHeight);
			ButtonBounds = new Rectangle(1, 0, BlockWidth, ButtonHeight);
			AgeBounds = new Rectangle(0, 1, SeriesInfoBlockSize, SeriesInfoBlockSize);
			// Starts one spacing to the right of the square age block and takes the rest of
			// BlockWidth beside it.
			InfoBounds = new Rectangle(SeriesInfoBlockSize+General.Spacing, 1, BlockWidth-SeriesInfoBlockSize, SeriesInfoBlockSize);
			StateBounds = new Rectangle(1, 1, BlockWidth, SeriesInfoBlockSize);
			SeriesRatingBounds = new Rectangle(General.DoubleSpacing, SeriesHeight / 2 + General.Spacing, RatingWidth, ButtonHeight);
			SeriesLogoBounds = new Rectangle(0, SeriesHeight * 0.13, SubPage.Width / 2, SeriesHeight * 0.37);

			AccordionHeaderHeight = SubPage.Width * 0.07;
		}
	}
}
