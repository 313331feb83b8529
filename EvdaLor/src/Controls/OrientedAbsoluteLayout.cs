using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// AbsoluteLayout whose children may carry two sets of bounds, PortraitBounds and
	/// LandscapeBounds; the set matching the screen orientation becomes the child's LayoutBounds.
	/// Children without them keep their LayoutBounds. The flags (AbsoluteLayout.LayoutFlags) are
	/// shared by both orientations.
	/// </summary>
	public class OrientedAbsoluteLayout : AbsoluteLayout
	{
		public static readonly BindableProperty PortraitBoundsProperty =
			BindableProperty.CreateAttached("PortraitBounds", typeof(Rectangle), typeof(OrientedAbsoluteLayout), new Rectangle(0, 0, -1, -1),
				propertyChanged: OnBoundsChanged);

		public static readonly BindableProperty LandscapeBoundsProperty =
			BindableProperty.CreateAttached("LandscapeBounds", typeof(Rectangle), typeof(OrientedAbsoluteLayout), new Rectangle(0, 0, -1, -1),
				propertyChanged: OnBoundsChanged);

		private static IDeviceScreenManager screen;

		public static Rectangle GetPortraitBounds(BindableObject view)
		{
			return (Rectangle) view.GetValue(PortraitBoundsProperty);
		}

		public static void SetPortraitBounds(BindableObject view, Rectangle bounds)
		{
			view.SetValue(PortraitBoundsProperty, bounds);
		}

		public static Rectangle GetLandscapeBounds(BindableObject view)
		{
			return (Rectangle) view.GetValue(LandscapeBoundsProperty);
		}

		public static void SetLandscapeBounds(BindableObject view, Rectangle bounds)
		{
			view.SetValue(LandscapeBoundsProperty, bounds);
		}

		/// <summary>
		/// The device's orientation when a screen manager is registered, else the shape of the main
		/// page, else the shape of this layout.
		/// </summary>
		private bool IsPortraitNow()
		{
			if (screen == null)
			{
				screen = DependencyService.Get<IDeviceScreenManager>();
			}
			if (screen != null)
			{
				return screen.IsPortrait;
			}
			var page = Application.Current?.MainPage;
			if (page != null && page.Width > 0 && page.Height > 0)
			{
				return page.Height >= page.Width;
			}
			return Width <= 0 || Height >= Width;
		}

		protected override void OnChildAdded(Element child)
		{
			base.OnChildAdded(child);
			var view = child as View;
			if (view != null)
			{
				ApplyBounds(view, IsPortraitNow());
			}
		}

		protected override void LayoutChildren(double x, double y, double width, double height)
		{
			var isPortrait = IsPortraitNow();
			foreach (var child in Children)
			{
				ApplyBounds(child, isPortrait);
			}
			base.LayoutChildren(x, y, width, height);
		}

		private static void OnBoundsChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var view = bindable as View;
			var layout = view?.Parent as OrientedAbsoluteLayout;
			if (layout != null)
			{
				ApplyBounds(view, layout.IsPortraitNow());
			}
		}

		private static void ApplyBounds(View view, bool isPortrait)
		{
			var property = isPortrait ? PortraitBoundsProperty : LandscapeBoundsProperty;
			if (!view.IsSet(property))
			{
				return;
			}
			var bounds = (Rectangle) view.GetValue(property);
			// Setting LayoutBounds asks for a new layout pass, so it is set only when it changes.
			if (GetLayoutBounds(view) != bounds)
			{
				SetLayoutBounds(view, bounds);
			}
		}
	}
}
