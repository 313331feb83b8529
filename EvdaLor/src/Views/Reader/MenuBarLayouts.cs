using Xamarin.Forms;

namespace EvdaLor.Views.Reader
{
	/// <summary>
	/// The reader's top menu bar: full width at the top of the AbsoluteLayout it is added to, as
	/// high as its HeightRequest; its children are placed as in any AbsoluteLayout.
	/// </summary>
	public class MenuTopBarLayout : AbsoluteLayout
	{
		public MenuTopBarLayout()
		{
			SetLayoutBounds(this, new Rectangle(0, 0, 1, AutoSize));
			SetLayoutFlags(this, AbsoluteLayoutFlags.WidthProportional);
		}
	}

	/// <summary>
	/// The reader's bottom menu bar: full width at the bottom of the AbsoluteLayout it is added to.
	/// </summary>
	public class MenuBottomBarLayout : AbsoluteLayout
	{
		public MenuBottomBarLayout()
		{
			SetLayoutBounds(this, new Rectangle(0, 1, 1, AutoSize));
			SetLayoutFlags(this, AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional);
		}
	}
}
