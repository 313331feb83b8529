/*
 * Shows a series cover at a size the caller chooses, with a gradient over the lower half and the
 * logo at the bottom left. It uses no bindings: SetSeriesWidget reads a SeriesWidget and copies
 * its logo, cover and navigation command onto the view, and it runs on every binding context
 * change.
 */
using Xamarin.Forms;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Views.Widgets.Series
{
    class SeriesWideCoverView : CoverImageLayout
    {
        private readonly ExtCachedImage logo;

        public SeriesWideCoverView(double width, double height) : base(width, height)
        {
            var backView = new GradientContentView
            {
                StartColor = Color.Transparent, 
                EndColor = Color.Black,
                InputTransparent = true,
                Content = new ContentView()
            };

            logo = new ExtCachedImage
            {
                Aspect = Aspect.AspectFit,
                InputTransparent = true,
            };
            ImageView.DownsampleWidth = WidthRequest;

            Children.Add(backView, new Rectangle(0, 1, 1, 0.5), AbsoluteLayoutFlags.All);
            // Half width at x 0, so the logo takes the left half just above the bottom edge.
            Children.Add(logo, new Rectangle(0, 0.98, 0.5, 0.37), AbsoluteLayoutFlags.All);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SetSeriesWidget(BindingContext as SeriesWidget);
        }

        public void SetSeriesWidget(SeriesWidget series)
        {
            // A null context, or one that is not a SeriesWidget, clears all three values so a
            // reused view shows nothing from an earlier series.
            if (series == null)
            {
                logo.Source = null;
                Source = null;
                Command = null;
            }
            else 
            {
                logo.Source = series.Data.Logo;
                Source = series.Data.Cover;
                Command = series.NavigateToContentCommand;
            }
        }
    }
}
