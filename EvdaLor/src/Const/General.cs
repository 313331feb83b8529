/*
 * Stores the device metrics passed to Initialize and derives the spacing unit and every padding
 * from it. Initialize must run before AuthConst, Fonts or anything else reads these values; until
 * then they are zero, false or zero-sized Thickness. Calling Initialize again recomputes
 * everything here, but classes that copied values in their static constructors keep the old ones.
 */
using EvdaLor.DataModel;
using Xamarin.Forms;

namespace EvdaLor.Const
{
	public static class General
	{
		public static double ShadowSizeTotal { get; set; }

		public const uint AnimationDuration = 250;
		public const uint EdgeAnimationDuration = 180;
		public static readonly string DefaultAvatarSmall = "ico_avatar_small.png";
		public static readonly string DefaultAvatarLarge = "ico_avatar_large.jpg";

		public static bool IsPhone { get; private set; }
		public static int Width { get; private set; }
		public static double WidthWithoutPadding { get; set; }
		public static int Height { get; private set; }
		public static double PortraitWidth { get; private set; }
		public static double LandscapeWidth { get; private set; }
		public static double PortraitHeight { get; private set; }
		public static double LandscapeHeight { get; private set; }
		public static double CarrierHeight { get; private set; }
	
		public static double Spacing { get; private set; }
		public static double HalfSpacing { get; private set; }
    	public static double DoubleSpacing { get; private set; }
		public static double QuadroSpacing { get; private set; }
		public static double AuthButtonHeight { get; private set; }
		public static double ButtonWidth { get; private set; }
		public static double DisclosureArrowHeight { get; private set; }
		public static Thickness CarrierPadding { get; private set; }
		public static Thickness Padding { get; private set; }
		public static Thickness HalfPadding { get; private set; }
		public static Thickness HalfTopPadding { get; private set; }
		public static Thickness LeftRightPadding { get; private set; }
		public static Thickness LeftRightBottomPadding { get; private set; }
		public static Thickness LeftRightTopPadding { get; private set; }
		public static Thickness LeftRightPaddingNeg { get; private set; }
		public static Thickness BottomPadding { get; private set; }
		public static Thickness TopBottomPadding { get; private set; }
		public static Thickness TopPadding { get; private set; }
		public static Thickness DoubleTopBottomPadding { get; private set; }
		public static Thickness CellPadding { get; private set; }

		public static Thickness ShadowPadding { get; private set; }

		public static void Initialize (DeviceInfo info)
		{
			IsPhone = info.IsPhone;
			Width = (int)info.Width;
			// Height adds the menu height so it covers the full screen; PortraitHeight then
			// subtracts the menu and carrier bar again.
			Height = (int)(info.Height + info.MenuHeight);
			CarrierHeight = info.CarrierHeight;
			// Top inset equal to the carrier bar height on iOS and zero on Android.
			CarrierPadding = new Thickness (0, Device.OnPlatform (CarrierHeight, 0, 0), 0, 0);

			PortraitHeight = Height - CarrierHeight - info.MenuHeight;
			PortraitWidth = Width;
			// Landscape values swap the axes: the long side becomes the width, and the height
			// loses the carrier and menu bars.
			LandscapeHeight = Width - CarrierHeight - info.MenuHeight;
			LandscapeWidth = Height;
			if (IsPhone) {
				// Phones base spacing on 3.7% of the width and tablets on 1% of the height,
				// truncated to whole units; e.g. width 360 gives Spacing 13, HalfSpacing 6.5,
				// AuthButtonHeight 30.6 and ButtonWidth 183.6.
				Spacing = (int)(Width * 0.037);
				AuthButtonHeight = Width * 0.085;
				CellPadding = new Thickness (0, 0, 0, Spacing);
			} else {
				Spacing = (int)(Height * 0.01);
				AuthButtonHeight = Width * 0.0425;
				CellPadding = new Thickness (0, 0, 0, Spacing);
			}

			HalfSpacing = Spacing / 2;
			DoubleSpacing = Spacing * 2;

			QuadroSpacing = Spacing * 4;
			Padding = new Thickness (Spacing);
			HalfPadding = new Thickness (HalfSpacing);
			HalfTopPadding = new Thickness(0, HalfSpacing, 0, 0);
			TopPadding = new Thickness(0, Spacing, 0, 0);
			LeftRightPadding = new Thickness (Spacing, 0);
			LeftRightBottomPadding = new Thickness (Spacing, 0, Spacing, Spacing);
			LeftRightTopPadding = new Thickness (Spacing, Spacing, Spacing, 0);
			LeftRightPaddingNeg = new Thickness (-Spacing, 0);
			BottomPadding = new Thickness (0, 0, 0, Spacing);
			TopBottomPadding = new Thickness (0, Spacing);
			DoubleTopBottomPadding = new Thickness (0, DoubleSpacing);
			DisclosureArrowHeight = SubPage.Width * 0.022;

			// Subtracts Spacing from both sides, e.g. 360 - 26 = 334.
			WidthWithoutPadding = Width - Padding.HorizontalThickness;

			ShadowSizeTotal = info.DialogShadowSize;
			// Half the dialog shadow size on each side, so the two sides together equal
			// ShadowSizeTotal.
			ShadowPadding = new Thickness (ShadowSizeTotal / 2.0f);
			ButtonWidth = AuthButtonHeight * 6;
		}
	}
}
