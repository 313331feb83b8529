/*
 * Renders SkinsShelfView items as grid cells: a skin image across the top, a colored circle
 * centered at the bottom, and a circular button over that circle that runs the item's
 * NavigateCommand. The constructor fixes the geometry in dp from the pixel size the grid base
 * passes in, and measure and layout both apply it. Children are added so that the button is drawn
 * last. UpdateData rebinds the command, recolors the circle only when the achieved state changes
 * and reloads the image.
 */
using Android.Content;
using Android.Views;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.ViewModels.Profile;
using FFImageLoading;
using FFImageLoading.Extensions;
using FFImageLoading.Views;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

[assembly: ExportRenderer(typeof(EvdaLor.Views.Profile.SkinsShelfView), typeof(SkinsShelfViewRenderer))]

namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal class SkinsShelfViewRenderer : NativeGridViewRenderer<AchievementViewModel>
	{
		protected override CellView<AchievementViewModel> CreateCellView(Context context, int width, int height)
		{
			return new SkinCell(context, width, height);
		}

		private class SkinCell : CellView<AchievementViewModel>
		{
			private static readonly Color ActiveColor = (Color) Application.Current.Resources["EnabledGrey"];
			private static readonly Color LockedColor = (Color) Application.Current.Resources["LockedGrey"];

			private readonly int downSampleWidth;

			private readonly Rectangle circleRect;
			private readonly Rectangle iconRect;

			private readonly ShapeView backgroundView;
			private readonly Shape circle;

			private readonly ImageViewAsync iconView;
			private readonly CircleFadeButton button;

			private AchievementViewModel old;

			public SkinCell(Context context, int width, int height) : base(context)
			{
				circle = new Shape {ShapeType = ShapeType.Circle, Color = LockedColor};

				var widthInDp = width.PixelsToDp();
				var heightInDp = height.PixelsToDp();

				// The circle's width is the fraction of the cell width given by
				// Profile.SkinCircleWidthCoeff.
				double circleWidth = widthInDp * Profile.SkinCircleWidthCoeff;

				// Images are downsampled to the full cell width in pixels, because the icon spans
				// the whole cell.
				downSampleWidth = width;

				backgroundView = new ShapeView(circle, context);
				iconView = new ImageViewAsync(context);
				button = new CircleFadeButton(context);

				// Centered horizontally and touching the bottom edge: a 60 dp circle in a 100 by
				// 140 dp cell sits at (20, 80).
				circleRect = new Rectangle((widthInDp - circleWidth) / 2, heightInDp - circleWidth, circleWidth,
					circleWidth);
				// The icon's height is its width divided by Profile.SkinWidthHeight, so the image
				// keeps that width-to-height ratio.
				iconRect = new Rectangle(0, 0, widthInDp, widthInDp / Profile.SkinWidthHeight);
			}

			protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
			{
				backgroundView.Measure(circleRect);
				button.Measure(circleRect);
				iconView.Measure(iconRect);

				base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			}

			protected override void OnLayout(bool changed, int l, int t, int r, int b)
			{
				backgroundView.Layout(circleRect);
				button.Layout(circleRect);
				iconView.Layout(iconRect);
			}

			public override void PopulateLayout()
			{
				AddView(backgroundView);
				AddView(iconView);
				AddView(button);
			}

			public override void UpdateData(AchievementViewModel data)
			{
				button.Command = data.NavigateCommand;
				button.CommandParameter = data.Achievement;

				// old is null before the first bind, so the first call always sets the color;
				// after that the circle is redrawn only when IsAchived differs from the previous
				// item.
				if (old?.Achievement.IsAchived != data.Achievement.IsAchived)
				{
					circle.Color = data.Achievement.IsAchived ? ActiveColor : LockedColor;
					backgroundView.Invalidate();
				}

				// The image is reloaded on every bind, after a 250 ms delay.
				ImageService.Instance.LoadUrl(data.Achievement.LargeImage)
					.Delay(250)
					.DownSample(downSampleWidth)
					.Into(iconView);

				old = data;
			}
		}
	}
}
