/*
 * Shows a series cover with a darkening gradient over its lower half and the series logo near the
 * bottom. Both are filled from a SeriesWidget binding context.
 */
using System.Runtime.Versioning;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets.Series
{
    internal class SeriesSmallCoverView : CoverImageLayout
    {
        private readonly ExtCachedImage logo;

        public SeriesSmallCoverView(double width, double height ) : base(width, height)
        {
            var cover = new GradientContentView {
                StartColor = Color.Transparent,
                EndColor = Color.Black,
                InputTransparent = true,
                Content = new ContentView()
            };

            logo = new ExtCachedImage {
                Aspect = Aspect.AspectFit,
                InputTransparent = true
            };

            ImageView.DownsampleWidth = WidthRequest;

            Children.Add(cover, new Rectangle(0, 1, 1, 0.5), AbsoluteLayoutFlags.All);
            // These are proportional bounds: the logo is 37% of the height, and y 0.98 places its
            // top at 0.98 × (1 − 0.37) of the height, for example 123.48 in a 200-high view.
            Children.Add(logo, new Rectangle(0, 0.98, 1, 0.37), AbsoluteLayoutFlags.All);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SetSeriesWidget(BindingContext as SeriesWidget);
        }

        public void SetSeriesWidget(SeriesWidget series)
        {
            // A null or non-SeriesWidget context clears the images and the command, so a reused
            // cell shows nothing stale.
            if (series == null)
            {
                logo.Source = null;
                Source = null;
                Command = null;

                return;
            }
            logo.Source = series.Data.Logo;
            Source = series.Data.SmallCover;
            Command = series.NavigateToContentCommand;
        }
    }
}
