/*
 * HeroLayout holds the row, character and self-row geometry plus the icon file names and their
 * image sources. All are set in the static constructor from SubPage, RootPage, Profile and
 * ReviewComment values, so reading any field first runs those classes' static constructors.
 */
using Xamarin.Forms;


namespace EvdaLor.Const
{
	public static class HeroLayout
	{
		public static readonly AbsoluteLayoutFlags RowElementsFlags;

		public static readonly Size CharacterSize;
		public static readonly double TopUserViewHeight;

		public static readonly int RowHeightInt;
		public static readonly double HeaderHeight; //header with image and stats

		public static readonly Rectangle SelfTopBounds, 
			SelfBottomBoundsLandscape, SelfBottomBoundsProtrait, 
			TopViewBounds;

		public static readonly string
			CupWhiteImage,
			CupOrangeImage,
			ArrowUpImage,
			ArrowDownImage,
			DetailsArrowImage;

		public static readonly ImageSource
			CupWhiteImageSource,
			CupOrangeImageSource,
			ArrowUpImageSource,
			ArrowDownImageSource,
			DetailsArrowImageSource;


		static HeroLayout()
		{
			RowElementsFlags = AbsoluteLayoutFlags.None;

			CupWhiteImage = "ico_trophy_white_small.png";
			CupOrangeImage = "ico_trophy_small.png";
			ArrowUpImage = "ico_leaderbord_arrow_tp.png";
			ArrowDownImage = "ico_leaderbord_arrow_bt.png";
			DetailsArrowImage ="ico_arrow_detail.png";
			// Each string converts implicitly to a file-based ImageSource, so every source stays
			// paired with its name field.
			CupWhiteImageSource = CupWhiteImage;
			CupOrangeImageSource = CupOrangeImage;
			ArrowUpImageSource = ArrowUpImage;
			ArrowDownImageSource = ArrowDownImage;
			DetailsArrowImageSource = DetailsArrowImage;
			// Truncates to an int: a header height of 50.4 plus a half spacing of 4 gives 54.
			RowHeightInt = (int)(ReviewComment.ReviewHeaderHeight+General.HalfSpacing);
			// The height divides the width by Profile.CharacterRatio, so that ratio is width over
			// height.
			CharacterSize = new Size(SubPage.Width/3.5, SubPage.Width/3.5/Profile.CharacterRatio);
			TopUserViewHeight = CharacterSize.Height*1.5;
			HeaderHeight = Profile.ProfileContentBounds.Height;

			SelfTopBounds = new Rectangle(0.5, RootPage.MenuHeight+General.Spacing, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize);
			// Y is the content's bottom minus one row height, so the auto-sized row ends at the
			// content's lower edge: bottom 500 and row 54 give Y 446.
			SelfBottomBoundsProtrait = new Rectangle(0.5, RootPage.PortraitContentBounds.Bottom-RowHeightInt, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize);
			SelfBottomBoundsLandscape = new Rectangle(0.5, RootPage.LandscapeContentBounds.Bottom-RowHeightInt, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize);

			TopViewBounds = new Rectangle(0, 0, General.Width, Profile.ProfileImageHeight - RootPage.MenuHeight);
		}
	}
}
