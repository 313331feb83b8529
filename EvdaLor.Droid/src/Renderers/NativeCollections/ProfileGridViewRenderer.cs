/*
 * Renders ProfileGridView achievements as grid cells: a colored circle, the achievement image
 * inset in it, and a circular button on top that runs the item's NavigateCommand. The grid base
 * creates each cell with its pixel size. The cell works out fixed rectangles in dp once and uses
 * them for both measure and layout. PopulateLayout adds the children in drawing order, so the
 * button covers the rest. UpdateData rebinds the command, recolors the circle only when the
 * achieved state changes and reloads the image.
 */
using Android.Content;
using Android.Views;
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

[assembly: ExportRenderer(typeof(EvdaLor.Views.Profile.ProfileGridView), typeof(ProfileGridViewRenderer))]

namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal class ProfileGridViewRenderer : NativeGridViewRenderer<AchievementViewModel>
	{
		protected override CellView<AchievementViewModel> CreateCellView(Context context, int width, int height)
		{
			return new AchivementCell(context, width, height);
		}

		private class AchivementCell : CellView<AchievementViewModel>
		{
			/// <summary>
			/// Both colors are read once from the application resources and must be stored there as
			/// Color values.
			/// </summary>
			private static readonly Color ActiveColor = (Color) Application.Current.Resources["EnabledGrey"];
			private static readonly Color LockedColor = (Color) Application.Current.Resources["LockedGrey"];

			private readonly int downSampleWidth;

			private readonly Rectangle circleRect;
			private readonly Rectangle iconRect;

			private readonly ShapeView backgroundView;
			private readonly Shape circle;

			private readonly ImageViewAsync iconView;
			private readonly CircleFadeButton button;

			/// <summary>
			/// The last item bound; it is null before the first bind, so the first UpdateData
			/// always sets the circle color.
			/// </summary>
			private AchievementViewModel old;

			public AchivementCell(Context context, int width, int height) : base(context)
			{
				circle = new Shape {ShapeType = ShapeType.Circle, Color = LockedColor};

				// A 200 px cell at density 2 is 100 dp wide, so the icon is 75 dp, inset by 12.5
				// dp on each side, and images are downsampled to 150 px.
				var widthInDp = width.PixelsToDp();
				double iconWidth = widthInDp * 0.75;
				double iconOutset = (widthInDp - iconWidth) / 2;

				downSampleWidth = iconWidth.ToPixels();

				backgroundView = new ShapeView(circle, context);
				iconView = new ImageViewAsync(context);
				button = new CircleFadeButton(context);

				circleRect = new Rectangle(0, 0, widthInDp, widthInDp);
				iconRect = new Rectangle(iconOutset, iconOutset, iconWidth, iconWidth);
			}

			protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
			{
				backgroundView.Measure(circleRect);
				button.Measure(circleRect);
				iconView.Measure(iconRect);

				base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			}

			/// <summary>
			/// Children go to their fixed rectangles; the frame's own layout is not used.
			/// </summary>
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

				if (old?.Achievement.IsAchived != data.Achievement.IsAchived)
				{
					circle.Color = data.Achievement.IsAchived ? ActiveColor : LockedColor;
					backgroundView.Invalidate();
				}

				// The image is requested on every bind, after a 500 ms delay, and scaled down to
				// the icon's pixel width.
				ImageService.Instance.LoadUrl(data.Achievement.LargeImage)
					.Delay(500)
					.DownSample(downSampleWidth)
					.Into(iconView);

				old = data;
			}
		}
	}
}
