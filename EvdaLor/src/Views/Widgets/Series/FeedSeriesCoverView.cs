/*
 * Builds a fixed-size series cover for the feed. The cover image fills the layout, a
 * transparent-to-black gradient shades its lower half, and the series logo sits near the bottom
 * edge. Cover and logo come from bindings to the Series property names SmallCover and Logo, so the
 * binding context needs to carry those names.
 */
using Xamarin.Forms;
using EvdaLor.ViewModels.Widgets;
using FFImageLoading.Forms;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.DataModel;

namespace EvdaLor.Views.Widgets.Series
{
    class FeedSeriesCoverView : CoverImageLayout
    {
        public FeedSeriesCoverView() : base(FeedLayout.SeriesCoverWidth, FeedLayout.SeriesCoverHeight)
        {
            var backView = new GradientContentView
            {
                StartColor = Color.Transparent, 
                EndColor = Color.Black,
                InputTransparent = true,
                Content = new StackLayout()
            };

            var logoView = new ExtCachedImage
            {
                Aspect = Aspect.AspectFit,
                InputTransparent = true
            };
            logoView.SetBinding(CachedImage.SourceProperty, new Binding(nameof(DataModel.Series.Logo)));
            ImageView.DownsampleWidth = WidthRequest;
            this.SetBinding(SourceProperty, new Binding(nameof(DataModel.Series.SmallCover)));

            // With proportional flags, these bounds mean full width and half height, anchored to
            // the bottom edge.
            Children.Add(backView, new Rectangle(0, 1.0, 1.0, 0.5), AbsoluteLayoutFlags.All);
            Children.Add(logoView, new Rectangle(0, 0.98, 1.0, 0.37), AbsoluteLayoutFlags.All);
        }
    }
}
