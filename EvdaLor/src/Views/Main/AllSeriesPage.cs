/*
 * Builds the all-series screen: a page with a header label in a top bar and the series content
 * view below it, plus a selector that picks a row template for each grouped series item. The top
 * bar is added first. The content is added second, placed with the shared SubPage bounds and
 * flags.
 */
using EvdaLor.Controls;
using EvdaLor.Controls.Collections;
using EvdaLor.Converters;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;
using EvdaLor.Const;
using static EvdaLor.ViewModels.Widgets.CollectionAdapters.SeriesGroupper;

namespace EvdaLor.Views.Main
{
    class AllSeriesPage : SubPageView
    {
        /// <summary>
        /// This is read once, when the type is first used, so Application.Current and this resource
        /// key must already exist by then; a missing key fails at that point.
        /// </summary>
        private static readonly Style HeaderStyle = (Style)Application.Current.Resources["ExtraLargeSansLightWhiteLabelStyle"];

        public AllSeriesPage()
        {
            BackgroundColor = Themes.PageBackMediumColor;

            var header = new ExtLabel
            {
                Style = HeaderStyle,
                FontSize = Fonts.ExtraLargeFontSize,
                LineBreakMode = LineBreakMode.TailTruncation,
                Text = AppResources.SeriesBubble,
                WidthRequest = SubPage.MenuTextWidth,
                HeightRequest = SubPage.MenuHeight,
            };

            Children.Add(new SubPageTopBarView { Content = header });
            Children.Add(new AllSeriesPageContent(), SubPage.ContentBounds, SubPage.Flags);
        }
    }

    class AllSeriesPageContent : NativeContentView<AllSeriesViewModel>
    {
    }

    public class AllSeriesPageTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // TwoSeriesNode is tested first, so an item that matches both checks gets the
            // two-series template. Any other item, null included, falls through to the spacer row.
            if (item is TwoSeriesNode)
                return TwoSeriesTemplate;
            if (item is OneSeriesNode)
                return OneSeriesTemplate;

            return FakeRowTemplate;
        }

        public DataTemplate TwoSeriesTemplate { get; set; } = new DataTemplate();
        public DataTemplate OneSeriesTemplate { get; set; } = new DataTemplate();
        /// <summary>
        /// The spacer row is a transparent BoxView that is General.Spacing wide and high. The two
        /// series templates default to an empty DataTemplate and can be replaced through their
        /// setters.
        /// </summary>
        public DataTemplate FakeRowTemplate { get; set; } = new DataTemplate(() => new BoxView {HeightRequest = General.Spacing, WidthRequest = General.Spacing, Color = Color.Transparent});
    }
}
