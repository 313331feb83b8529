/*
 * Computes, once, the absolute-layout rectangles, sizes and margin for the login screen from
 * SubPage.Width and the spacing values in General. The static constructor stacks the form elements
 * top to bottom, each starting at the previous one's Bottom plus General.Spacing, then centers the
 * whole stack vertically and derives the form margin and font size. It reads General, SubPage and
 * Fonts on first access, so General.Initialize must have run before any member here is touched,
 * and later re-initialization does not change these values.
 */
using Xamarin.Forms;

namespace EvdaLor.Const
{
	public static class AuthConst
	{
		public static readonly double EditorHeight;
		public static readonly Rectangle HeaderBounds;
		public static readonly Rectangle TopMessageBounds;
		public static readonly Rectangle EmailBounds;
		public static readonly Rectangle PasswordBounds;
		public static readonly Rectangle SeparatorBounds;
		public static readonly Rectangle ButtonBounds;
		public static readonly Rectangle SeparatorMesssageBounds; 
		public static readonly Rectangle FbButtonBounds;
		public static readonly Rectangle VkButtonBounds;
		public static readonly Rectangle BottomMessageBounds;
		public static readonly Rectangle RegisterBounds;
		public static readonly Rectangle RecoverBounds;
		public static readonly Rectangle LeftPokemonBounds;
		public static readonly Rectangle RightPokemonBounds;
		public static readonly Rectangle TotalBounds;
		public static readonly double AuthHeight;
		public static readonly Thickness LoginFormMargin;
		public static readonly double AuthFontSize;

		/// <summary>
		/// Position and width are proportions of the layout, while height stays absolute.
		/// </summary>
		public static readonly AbsoluteLayoutFlags PositionAndWidthProportional = AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional;
		public static readonly Rectangle LineBounds = new Rectangle(0.5, 0.5, 1, 1);

		static AuthConst()
		{
			// The form column is 56% of the page width and is centered by halfPortraitWidth; e.g.
			// width 400 gives a 224-wide column starting at x 88, edit rows 26 high and 34-unit
			// square icons.
			var width = SubPage.Width * 0.56;

			var editHeight = SubPage.Width * 0.065;
			var hSize = SubPage.Width * 0.085;
			var halfPortraitWidth = (SubPage.Width - width) / 2;

			EditorHeight = editHeight;
			HeaderBounds = new Rectangle(halfPortraitWidth, 0, width, SubPage.Width * 0.1);
			TopMessageBounds = new Rectangle(halfPortraitWidth, HeaderBounds.Bottom, width, SubPage.Width * 0.165);
			EmailBounds = new Rectangle(halfPortraitWidth, TopMessageBounds.Bottom + General.Spacing, width, editHeight);
			PasswordBounds = new Rectangle(halfPortraitWidth, EmailBounds.Bottom + General.Spacing, width, editHeight);
			ButtonBounds = new Rectangle(halfPortraitWidth, PasswordBounds.Bottom + General.Spacing, width, editHeight);
			SeparatorBounds = new Rectangle(halfPortraitWidth, ButtonBounds.Bottom + General.Spacing, width, 1);
			// Its height is DoubleSpacing and its top is ButtonBounds.Bottom, so its middle lands
			// on the separator line at ButtonBounds.Bottom plus Spacing.
			SeparatorMesssageBounds = new Rectangle(SubPage.Width / 2 - hSize / 2, ButtonBounds.Bottom, hSize, General.DoubleSpacing);
			// Left edge that centers the two square icons with one Spacing between them: for width
			// 400, icon size 34 and Spacing 15 it is (400 - 68 - 15) / 2 = 158.5.
			var hfPhoneW = (SubPage.Width - hSize * 2 - General.Spacing) / 2;
			VkButtonBounds = new Rectangle(hfPhoneW, SeparatorBounds.Bottom + General.Spacing, hSize, hSize);
			FbButtonBounds = new Rectangle(VkButtonBounds.Right + General.Spacing, SeparatorBounds.Bottom + General.Spacing,
				hSize, hSize);
			BottomMessageBounds = new Rectangle(halfPortraitWidth, FbButtonBounds.Bottom + General.Spacing,
				width, SubPage.Width * 0.165);
			RegisterBounds = new Rectangle(halfPortraitWidth, BottomMessageBounds.Bottom + General.Spacing, width, editHeight);
			RecoverBounds = new Rectangle(halfPortraitWidth, RegisterBounds.Bottom + General.Spacing, width, editHeight);

			LeftPokemonBounds = new Rectangle(General.Spacing, General.DoubleSpacing * 0.7, SubPage.Width * 0.165,
				SubPage.Width * 0.255);
			RightPokemonBounds = new Rectangle(SubPage.Width * 0.8, SubPage.Width * 0.77, 
				SubPage.Width * 0.183, SubPage.Width * 0.235);

			// The stack starts at y 0, so RecoverBounds.Bottom is its full height; the top offset
			// centers it in the area below the menu.
			TotalBounds = new Rectangle (0, SubPage.MenuHeight + (SubPage.Height - SubPage.MenuHeight - RecoverBounds.Bottom) / 2, 
				SubPage.Width, RecoverBounds.Bottom);

			AuthHeight = TotalBounds.Height;
			var loginFrameHeight = SubPage.FullScreenPageContentBounds.Height - AuthHeight;
			// The vertical margin is half the leftover space but never below Spacing, which also
			// covers content taller than the screen.
			LoginFormMargin = new Thickness(0, System.Math.Max(loginFrameHeight / 2, General.Spacing));
			if (General.IsPhone && Device.OS == TargetPlatform.iOS)
			{
				AuthFontSize = Fonts.LargeFontSize * 0.9;
			}
			else
			{
				AuthFontSize = Fonts.LargeFontSize;
			}
		}
	}
}
