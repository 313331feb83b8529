/*
 * Dialogs computes the padding, layout flags and bounds for dialogs shown over a sub-page, once,
 * in its static constructor. Every value comes from SubPage and General sizes, so the first read
 * of any field also runs those classes' static constructors.
 */
using Xamarin.Forms;


namespace EvdaLor.Const
{
	public static class Dialogs
	{
		public static readonly Thickness DialogContentPadding;
		public static readonly AbsoluteLayoutFlags
			DescriptionFlags, DescriptionHeaderFlags, DescriptionContentFlags, NickNameFlags, ChooseDialogFlags;
		public static readonly Rectangle DescriptionBounds, DescriptionHeaderBounds, DescriptionContentBounds, NickNameBounds, ChooseDialogBounds, ChooseDialogHeaderBounds, ChooseDialogContentBounds;

		public static readonly double BageSize;

		static Dialogs()
		{
			DialogContentPadding = new Thickness(General.QuadroSpacing*2, General.QuadroSpacing);

			NickNameFlags = AbsoluteLayoutFlags.PositionProportional;
			ChooseDialogFlags = AbsoluteLayoutFlags.PositionProportional;
			DescriptionBounds = new Rectangle(0.5, 0.5, SubPage.Width*0.9, SubPage.Height*0.9);
			DescriptionFlags = AbsoluteLayoutFlags.PositionProportional;

			DescriptionHeaderBounds = SubPage.TopBarBounds;
			DescriptionHeaderFlags = SubPage.Flags;
			// The content starts where the header ends and fills the rest of the dialog's height;
			// SubPage.Flags makes its width of 1 span the full width.
			DescriptionContentBounds = new Rectangle(0, DescriptionHeaderBounds.Bottom, 1, DescriptionBounds.Height-DescriptionHeaderBounds.Bottom);
			DescriptionContentFlags = SubPage.Flags;

			NickNameBounds = new Rectangle(0.5, 0.5, SubPage.Width - 4*General.Spacing, AbsoluteLayout.AutoSize);
			var innerWidth = SubPage.Width - 4*General.Spacing;
			ChooseDialogBounds = new Rectangle(0.5, 0.5, innerWidth, innerWidth+SubPage.MenuHeight);
			ChooseDialogHeaderBounds = new Rectangle(0, 0, innerWidth, SubPage.MenuHeight);
			ChooseDialogContentBounds = new Rectangle(0, SubPage.MenuHeight, innerWidth, innerWidth);


			// Fits four badges across, with five double spacings at the edges and between them,
			// truncated to whole units: innerWidth 300 and DoubleSpacing 10 give (300-50)/4 =
			// 62.5, stored as 62.
			BageSize = (int)((innerWidth -5*General.DoubleSpacing)/4);
		}
	}
}
