/*
 * Computes the shelf header and series-content sizes from SmallCover measurements,
 * RootPage.PanelWidth and General spacing in a static constructor. Phones get a slightly taller
 * header that spans the full panel width; other devices get a header inset by four spacings.
 */
#region

using Xamarin.Forms;

#endregion

namespace EvdaLor.Const
{
    public static class Shelf
    {
        public const int Border = 4;

        public static readonly double HeaderHeightWithPadding;
        public static readonly double DefaultHeight;
        public static readonly Rectangle HeaderBounds;
        public static readonly AbsoluteLayoutFlags HeaderFlags = AbsoluteLayoutFlags.WidthProportional;
        public static readonly Thickness HeaderPadding = new Thickness(General.Spacing, 0);
        public static readonly double HeaderHeight;

        public static readonly Size SeriesInShelfSize;

        public static readonly Rectangle SeriesShelfContentBounds;
        public static readonly Rectangle SeriesShelfTwoRowContentBounds;

        static Shelf()
        {
            // The default shelf height is the header button plus one spacing, then one cover
            // height.
            HeaderHeightWithPadding = SmallCover.ButtonHeight + General.Spacing;
            DefaultHeight = HeaderHeightWithPadding + SmallCover.CoverHeight;

            // Series tile height is the cover width times SmallCover.SeriesRatio.
            SeriesInShelfSize = new Size(SmallCover.SeriesCoverWidth, SmallCover.SeriesCoverWidth*SmallCover.SeriesRatio);

			// Both branches place content directly under the header. One row takes a tile height
			// plus two spacings; two rows take two tile heights plus three spacings. A tile height
			// of 150 with spacing 10 gives 170 and 330.
			if (General.IsPhone) {
				HeaderHeight = SmallCover.ButtonHeight * 1.05;
				HeaderBounds = new Rectangle (0, 0, RootPage.PanelWidth, HeaderHeight);
				SeriesShelfContentBounds = new Rectangle (0, HeaderHeight, HeaderBounds.Width, SeriesInShelfSize.Height + 2*General.Spacing);
				SeriesShelfTwoRowContentBounds = new Rectangle (0, HeaderHeight, HeaderBounds.Width, 2*SeriesInShelfSize.Height + 3 * General.Spacing);
			} else {
				HeaderHeight = SmallCover.ButtonHeight;
				HeaderBounds = new Rectangle (0, 0, RootPage.PanelWidth - 4 * General.Spacing, HeaderHeight);
				SeriesShelfContentBounds = new Rectangle (0, HeaderHeight, HeaderBounds.Width, SeriesInShelfSize.Height + 2*General.Spacing);
				SeriesShelfTwoRowContentBounds = new Rectangle (0, HeaderHeight, HeaderBounds.Width, 2*SeriesInShelfSize.Height + 3 * General.Spacing);
			}

        }
    }
}
