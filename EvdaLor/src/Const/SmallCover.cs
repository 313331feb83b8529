/*
 * Computes fixed layout sizes for cover widgets and the feed once, in static constructors, from
 * panel and sub-page widths, spacing and device kind as they are at first use. FeedLayout reads
 * SmallCover's ratios and button height, so touching FeedLayout first runs SmallCover's setup.
 * Game-widget rectangles are written in a 764-wide design frame and scaled to the widget's actual
 * width through RectExt.Multiply. Because the fields are static readonly, no value follows later
 * changes to the source widths.
 */
using Xamarin.Forms;

namespace EvdaLor.Const
{
    public static class SmallCover
    {
        public static readonly double HeaderSpacing = General.HalfSpacing;

		public static readonly double CompacWigetWidth;
        public static readonly double CompactCoverHeight;
        public static readonly double CompactWigetHeight;

        public static readonly double DiscountWidth;

        public static readonly double HeaderHeight;

        /// <summary>
        /// Height-to-width ratio of a single cover. Field initializers run before the static
        /// constructor body, so this is already set when CoverHeight uses it.
        /// </summary>
        public static readonly double SingleRatio = 1.529;

        public static readonly double CoverWidth;
        public static readonly double SeriesCoverWidth;
        public static readonly double SmartWidth;
        public static readonly double CoverHeight;
        public static readonly double InfoWidth;

        public static readonly double RatingWidth;
        public static readonly double RatingHeight;

		public static readonly double ButtonHeight;
		public static readonly double SeriesFooterHeight;

        public static readonly double SeriesRatio = 1.027;

        public static readonly double SingleNameHeight;

        public static readonly double SeriesOneInRowWidth;
        public static readonly double SeriesOneInRowSubPageWidth;
        public static readonly double SeriesOneInRowHeight;
        public static readonly double SeriesOneInRowSubPageHeight;
        public static readonly double SeriesTwoInRowWidth;
        public static readonly double SeriesTwoInRowSubPageWidth;
        public static readonly double SeriesTwoInRowHeight;
        public static readonly double SeriesTwoInRowSubPageHeight;

        public static readonly double TabletiOSShopSeriesCoverWidth;
        public static readonly double TabletiOSShopSeriesCoverHeight;

        public static readonly Size ThreInRowSize;
        public static readonly Size ThreeInRowRowSize;

        static SmallCover()
        {
            double spacing = General.Spacing;

            // With a panel width of 360 and spacing 10, CoverWidth is 320 / 2.66 ≈ 120.3,
            // SeriesCoverWidth is 330 / 2.5 = 132, and SmartWidth is 340.
            CoverWidth = (RootPage.PanelWidth - 4d * spacing) / 2.66;
            SeriesCoverWidth = (RootPage.PanelWidth - 3d * spacing) / 2.5;
            SmartWidth = RootPage.PanelWidth - 2d * spacing;

            // With those numbers InfoWidth is 340 - 120.3 - 10 ≈ 209.7, the room left beside a
            // cover inside SmartWidth.
            InfoWidth = SmartWidth - CoverWidth - spacing;

            RatingWidth = SubPage.Width * 0.45;
            RatingHeight = SubPage.Width * 0.1;

            CoverHeight = CoverWidth * SingleRatio;

            // Phones size the header from the sub-page width; other devices use a quarter of the
            // cover width.
            if (General.IsPhone)
            {
                HeaderHeight = SubPage.Width * 0.1;
            }
            else
            {
                HeaderHeight = CoverWidth / 4;
            }

            // A cover 120.3 wide gives ButtonHeight ≈ 20.05, and the name row below is one and a
            // half button heights, ≈ 30.08.
            ButtonHeight = CoverWidth / 6;

            SingleNameHeight = ButtonHeight * 1.5;

            // Fits three widgets across with four spacings and truncates to a whole number. A
            // sub-page 360 wide with spacing 10 gives 320 / 3 ≈ 106.67, stored as 106.
            CompacWigetWidth = (int)((SubPage.Width - 4d * spacing) / 3d);

            CompactCoverHeight = CompacWigetWidth * SingleRatio;
            // A compact widget stacks the cover, two button rows and a name row. With the numbers
            // above that is 162.07 + 2 × 20.05 + 30.08 ≈ 232.25.
            CompactWigetHeight = CompactCoverHeight + 2d * ButtonHeight + SingleNameHeight;

            DiscountWidth = CompacWigetWidth * 0.25;

            SeriesFooterHeight = ButtonHeight;

            ThreInRowSize = new Size(CompacWigetWidth, CompactWigetHeight);
            // The row spans the full sub-page width and adds one spacing below the widget height.
            ThreeInRowRowSize = new Size(SubPage.Width, CompactWigetHeight + General.Spacing);

            // Tablets subtract two extra spacings from both series widths. On a phone with a 360
            // panel, the two-in-a-row width is (360 - 30) / 2 = 165 and its height is 165 × 1.027
            // ≈ 169.5.
            if (General.IsPhone)
            {
                SeriesTwoInRowWidth = (RootPage.PanelWidth - 3 * spacing) / 2;
                SeriesOneInRowWidth = RootPage.PanelWidth - 2 * spacing;
            }
            else
            {
                SeriesTwoInRowWidth = (RootPage.PanelWidth - 5 * spacing) / 2;
                SeriesOneInRowWidth = RootPage.PanelWidth - 4 * spacing;
            }

            SeriesTwoInRowHeight = SeriesTwoInRowWidth * SeriesRatio;
            // The one-in-a-row height uses half the width, e.g. 340 / 2 × 1.027 ≈ 174.6, so the
            // wide card is about as tall as a two-in-a-row card.
            SeriesOneInRowHeight = (SeriesOneInRowWidth / 2) * SeriesRatio;

            SeriesTwoInRowSubPageWidth = (SubPage.Width - 3 * spacing) / 2;
            // Height is derived from the sub-page width computed just above.
            SeriesTwoInRowSubPageHeight = SeriesTwoInRowSubPageWidth * SeriesRatio;
            SeriesOneInRowSubPageWidth = SubPage.Width - 2 * spacing;
            // Height is derived from the sub-page width.
            SeriesOneInRowSubPageHeight = (SeriesOneInRowSubPageWidth / 2) * SeriesRatio;

            // Built from the landscape width with doubled spacing, independent of the panel width;
            // the height again uses half the width.
            TabletiOSShopSeriesCoverWidth = (General.LandscapeWidth - General.DoubleSpacing * 5) / 2;
            TabletiOSShopSeriesCoverHeight = (TabletiOSShopSeriesCoverWidth / 2) * SeriesRatio;
        }
    }

    public static class FeedLayout
    {
        public static readonly Rectangle SeriesCoverBounds;
        public static readonly Rectangle SeriesInfoBounds;

        public static readonly Thickness FeedItemPadding;

        public static readonly double InnerWidth;

        public static readonly double SeriesCoverWidth;
        public static readonly double SeriesCoverHeight;

        public static readonly Rectangle SingleCoverBounds;
        public static readonly Rectangle SingleInfoBounds;

        public static readonly double SingleCoverWidth;
        public static readonly double SingleCoverImageHeight;
        public static readonly double SingleCoverHeight;

        //Comment
        public static readonly Rectangle NickLayoutBounds;
        public static readonly Rectangle ElapsedBounds;

        public static readonly double RatingHeight;
        public static readonly double RatingWidth;

        public static readonly Thickness CellsBorder;
        public static readonly double PageCommentAlertWidth;


		public static readonly Thickness GameWidgetCellPadding;

		public static readonly Thickness GameWidgetPadding;
		public static readonly double GameWidgetWidth;
		public static readonly double GameWidgetHeight;
		public static readonly Color GameWidgetBackColor;

		public static readonly Rectangle GameCloseBounds;

		public static readonly Rectangle GameEnergyBounds;
		public static readonly Rectangle GameCrystalBounds;

        public static readonly Rectangle GameNickTopBounds;
        public static readonly Rectangle GameNickCenterBounds;

		public static readonly Rectangle GameMessageTopBounds;
		public static readonly Rectangle GameMessageCenterBounds;
		public static readonly Rectangle GameMessageBottomBounds;

		public static readonly Rectangle GameCrystalCountBounds;
		public static readonly Rectangle GameButtonTextBounds;

        static FeedLayout()
        {
            // Phones use General.Padding; other devices use DoubleSpacing on every side.
            // InnerWidth is what remains of the panel after the horizontal padding.
            FeedItemPadding = General.IsPhone ? General.Padding : new Thickness(General.DoubleSpacing);

            InnerWidth = RootPage.PanelWidth - FeedItemPadding.HorizontalThickness;

            SeriesCoverWidth = RootPage.PanelWidth * 0.317;
            // The series cover takes 31.7% of the panel width. Its info block starts one spacing
            // to the right of the cover and fills the rest of InnerWidth.
            SeriesCoverHeight = RootPage.PanelWidth * 0.317 * SmallCover.SeriesRatio;

            SeriesCoverBounds = new Rectangle(0, 0, SeriesCoverWidth, SeriesCoverHeight);
            SeriesInfoBounds = new Rectangle(SeriesCoverWidth + General.Spacing, 0, 
                InnerWidth - SeriesCoverWidth - General.Spacing, SeriesCoverHeight);

            SingleCoverWidth = RootPage.PanelWidth * 0.29;
            SingleCoverImageHeight = SingleCoverWidth * SmallCover.SingleRatio;
            // The single cover's height adds two button rows under the image, as in the compact
            // widget.
            SingleCoverHeight = SingleCoverImageHeight + 2 * SmallCover.ButtonHeight;

            SingleCoverBounds = new Rectangle(0, 0, SingleCoverWidth, SingleCoverHeight);
            SingleInfoBounds = new Rectangle(SingleCoverWidth + General.Spacing, 0, 
                InnerWidth - SingleCoverWidth - General.Spacing, SingleCoverHeight);

            // The nick row takes 4/7 of ReviewHeaderHeight and the elapsed row the remaining 3/7.
            // Both start to the right of an area ReviewHeaderHeight wide, and the elapsed row is
            // indented by one more spacing.
            NickLayoutBounds = new Rectangle(ReviewComment.ReviewHeaderHeight, 0, InnerWidth - ReviewComment.ReviewHeaderHeight,
                ReviewComment.ReviewHeaderHeight * 4 / 7);

            ElapsedBounds = new Rectangle(ReviewComment.ReviewHeaderHeight + General.Spacing, 
                ReviewComment.AvatarBounds.Height * 4 / 7, InnerWidth - General.Spacing - ReviewComment.ReviewHeaderHeight, 
                ReviewComment.ReviewHeaderHeight * 3 / 7);

            RatingWidth = RootPage.PanelWidth * 0.25;
            RatingHeight = RootPage.PanelWidth * 0.05;

            CellsBorder = General.IsPhone ? new Thickness(0) : new Thickness(1);

            PageCommentAlertWidth = RootPage.MenuHeight / 2;
            // Only iOS gets General.CellPadding around the game widget cell; other platforms get
            // zero padding.
            GameWidgetCellPadding = Device.OS == TargetPlatform.iOS ? General.CellPadding : new Thickness();
            GameWidgetPadding = General.IsPhone ? new Thickness(0) : new Thickness(2 * General.Spacing);
            GameWidgetWidth = RootPage.PanelWidth - GameWidgetPadding.HorizontalThickness;

			int topOffset = 41;

			// Scales from the 764-wide design frame. A widget 382 wide gives a ratio of 0.5 and a
			// height of 389 × 0.5 = 194.5.
			double ratio = GameWidgetWidth / 764d;

			GameWidgetHeight = 389 * ratio;
			GameWidgetBackColor = General.IsPhone ? Color.Transparent : Themes.ReviewBackColor;


			//Element coordinates
			 
			double closeSize = 30 * ratio;
			// For the close button, the spacing offsets stay unscaled, while the design offset
			// topOffset - 6 = 35 and the size 30 are scaled.
			GameCloseBounds = new Rectangle(General.Spacing - 6 * ratio, General.Spacing + (topOffset - 6) * ratio, closeSize, closeSize);

			// Multiply scales position as well as size, so (528, 150, 94, 128) at ratio 0.5
			// becomes (264, 75, 47, 64).
			GameEnergyBounds = new Rectangle(528, 150, 94, 128).Multiply(ratio);
			GameCrystalBounds = new Rectangle(497, 155, 157, 159).Multiply(ratio);

			int textWidth = 375;
			// Text rows start at x = 375 and are 764 - 375 = 389 wide, which reaches the frame's
			// right edge; each is 40 high.
			Size textSize = new Size(764 - textWidth, 40);

			GameButtonTextBounds = new Rectangle(380, 319 , 380, 70).Multiply(ratio);
            // Row y values gain topOffset before scaling, so the top nick row sits at 131 design
            // units.
            GameNickTopBounds = new Rectangle(new Point(textWidth, 90 + topOffset), textSize).Multiply(ratio);
			GameNickCenterBounds = new Rectangle(new Point(textWidth, 134 + topOffset), textSize).Multiply(ratio);

            GameMessageTopBounds = new Rectangle(new Point(textWidth, 97 + topOffset), textSize).Multiply(ratio);
            GameMessageCenterBounds = new Rectangle(new Point(textWidth, 183 + topOffset), textSize).Multiply(ratio);
            GameMessageBottomBounds = new Rectangle(new Point(textWidth, 236 + topOffset), textSize).Multiply(ratio);

			GameCrystalCountBounds = new Rectangle(600, 220 + topOffset, 100, 48).Multiply(ratio);
        }
    }

    // A small class for easy math operations on rectangles
    static class RectExt
    {
        /// <summary>
        /// Scales about the origin rather than the rectangle's centre, multiplying location and
        /// size alike.
        /// </summary>
        public static Rectangle Multiply(this Rectangle rect, double coeff)
        {
            return new Rectangle(rect.Left * coeff, rect.Top * coeff, rect.Width * coeff, rect.Height * coeff);
        }
    }
}
