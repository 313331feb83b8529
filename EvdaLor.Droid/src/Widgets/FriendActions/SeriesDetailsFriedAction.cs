/*
 * Shows a friend's series review as a card with a FriendActionHeader, a separator and a nested
 * SeriesDetails block. SeriesDetails is a FrameLayout with the cover on the left and a right-hand
 * column of series name, star rating and review text. A transparent FadeButton stretched over the
 * whole block runs navigateCommand with the Series as its parameter. PopulateLayout lets both
 * children arrange their own subviews before adding them, and UpdateData hands the same action
 * object to the header and to SeriesDetails. SeriesCoverView overlays the series logo and a dark
 * bottom gradient on the cover image.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.Utils;
using FFImageLoading.Extensions;
using System.Windows.Input;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Widgets.FriendActions
{
    internal class SeriesDetailsFriedAction : LinearLayout, ICellView
    {
        private readonly FriendActionHeader header;
        private readonly SeriesDetails details;


        public SeriesDetailsFriedAction(Android.Content.Context context, ICommand showProfileCommand, ICommand navigateCommand) : base(context)
        {
            this.header = new FriendActionHeader (context, showProfileCommand, false);

            this.details = new SeriesDetails(context, navigateCommand);
        }

        public void PopulateLayout()
        {
            this.Orientation = Orientation.Vertical;

            View lineView = new View(base.Context);
            lineView.SetBackgroundColor(Themes.GreyFontColor);


            if (App.DeviceInfo.IsPhone)
            {
                this.SetBackgroundColor (Themes.ReviewBackColor);
            }
            else 
            {
                this.SetBackgroundDrawable (UIExtensions.GetBordeDrawable (Themes.AccordionHeaderColor, Themes.ReviewBackColor, 1.DpToPixels ()));    
            }


            this.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

            this.details.PopulateLayout ();
            this.header.PopulateLayout ();

            AddView((View)this.header);
            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));

            AddView(lineView, RootPage.PanelWidth.ToPixels() - 2 * Themes.Spacing, 2);

            AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, false));

            AddView(this.details);
        }

        public void UpdateData(object data)
        {
            this.header.UpdateData(data);
            this.details.UpdateData (data);
        }

        /// <summary>
        /// Widths and heights are computed once in the constructor from the panel width and the
        /// cover size; PopulateLayout and UpdateData only read them.
        /// </summary>
        private class SeriesDetails : FrameLayout, ICellView
        {
            private readonly SeriesCoverView seriesCoverView;
            private readonly TextView seriesNameView;
            private readonly RatingView reviewStarsView;
            private readonly TextView reviewContentView;
            private readonly FadeButton navigateButton;

            private readonly int logoWidth;
            private readonly int logoHeight;


            private readonly int rigtPartWidth;


            public SeriesDetails(Context context, ICommand navigateCommand) : base(context)
            {
                this.logoWidth = FeedLayout.SeriesCoverWidth.ToPixels();
                this.logoHeight = FeedLayout.SeriesCoverHeight.ToPixels();

                // The column width is the panel width minus three spacings and the cover width,
                // which covers the card's left and right padding plus one gap between cover and
                // column. With a 600 px panel, Spacing 20 and a 200 px cover, this gives 600 - 60
                // - 200 = 340 px.
                this.rigtPartWidth = RootPage.PanelWidth.ToPixels() - Themes.Spacing * 3 - this.logoWidth;

                this.seriesCoverView = new SeriesCoverView(context, logoWidth, logoHeight);

                this.reviewStarsView = new RatingView(context);
                this.navigateButton = new FadeButton (context) {Command = navigateCommand};

                this.seriesNameView = new TextView(context)
                {
                    Gravity = GravityFlags.Left,
                    Typeface = Themes.Light,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                this.seriesNameView.SetTextColor(Themes.DarkFontColor);;
                this.seriesNameView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.LargeFontSize);
                this.seriesNameView.SetMaxLines(1);

                this.reviewContentView = new TextView(context)
                {
                    Gravity = GravityFlags.ClipVertical | GravityFlags.FillHorizontal,
                    Typeface = Themes.Regular,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                this.reviewContentView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.MediumFontSize);
                this.reviewContentView.SetTextColor(Themes.DarkFontColor);
                this.reviewContentView.SetMaxLines(4);
            }

            public void PopulateLayout()
            {
                // Star size is proportional to the panel width, at 24 % by 5.5 %. A 320-unit panel
                // gives about 76.8 by 17.6 units before pixel conversion.
                var starsHeight = (RootPage.PanelWidth * 0.055).ToPixels();
                var starsWidth = (RootPage.PanelWidth * 0.24).ToPixels();

                AddView(this.seriesCoverView, new FrameLayout.LayoutParams(logoWidth, logoHeight, GravityFlags.Left));


                LinearLayout l = new LinearLayout(base.Context)
                {
                    Orientation = Orientation.Vertical,
                };

                l.AddView(this.seriesNameView, new LinearLayout.LayoutParams(rigtPartWidth, LayoutParams.WrapContent));
                l.AddView(Themes.GetSpaceView(base.Context, Themes.Spacing / 2, false));
                l.AddView((View)this.reviewStarsView, new LinearLayout.LayoutParams(starsWidth, starsHeight));
                l.AddView(Themes.GetSpaceView(base.Context, Themes.Spacing / 2, false));
                // Height 0 with weight 1 lets the review fill whatever height the column has left
                // after the name, stars and spacers. The four-line limit with an ellipsis trims
                // anything longer.
                l.AddView(this.reviewContentView, new LinearLayout.LayoutParams(rigtPartWidth, 0, 1));

                // The column is exactly as tall as the cover, and the cover sits at the left while
                // the column sits at the right by gravity alone.
                AddView(l, new FrameLayout.LayoutParams(rigtPartWidth, logoHeight, GravityFlags.Right));

                // The button is added last and at full size, so it lies on top of the cover and
                // the column and is the first child offered taps anywhere in the block.
                AddView(this.navigateButton, new FrameLayout.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            }

            public void UpdateData(object data)
            {
                var userAction = (IUserAction)data;
                // AffectedItem must be a Series; any other type throws InvalidCastException.
                var series = (Series)(userAction.AffectedItem);

                // If ActionResult is not a Review, the text becomes null and the rating falls back
                // to 5f.
                this.reviewContentView.Text = (userAction.ActionResult as Review)?.Text;
                this.reviewStarsView.SetRating((userAction.ActionResult as Review)?.Stars ?? 5f, 5f);
                this.navigateButton.CommandParameter = series;
                this.seriesCoverView.Image = series.SmallCover;    
                this.seriesCoverView.SetLogo (series.Logo);
                this.seriesNameView.Text = series.Name;
            }

            private class SeriesCoverView : ImageWidget
            {
                private readonly MyImageViewAsync seriesLogoView;

                public SeriesCoverView(Context context, int width, int height) : base(context, width, height, true)
                {
                    View seriesLogoTintView = new View(context);

                    this.seriesLogoView = new MyImageViewAsync(context);


                    seriesLogoTintView.SetBackground(new GradientDrawable(
                        GradientDrawable.Orientation.TopBottom, new int[]{(int)Color.Transparent, (int)Themes.GradientDarkColor}));

                    // The logo strip takes the bottom 37 % of the cover, lifted by
                    // General.Spacing. For a 300 px cover that is (int)(300 * 0.37) = 111 px.
                    var layparams = new FrameLayout.LayoutParams(width, (int)(height * 0.37)) {Gravity = GravityFlags.Bottom};
                    layparams.BottomMargin = General.Spacing.ToPixels();

                    InsertViewAboveImage(this.seriesLogoView, layparams);

                    // The gradient runs from transparent to Themes.GradientDarkColor over the
                    // bottom half of the cover, for example 150 px of a 300 px cover.
                    InsertViewAboveImage(seriesLogoTintView, new FrameLayout.LayoutParams(width, height / 2) {Gravity = GravityFlags.Bottom});
                }


                public void SetLogo(string url)
                {
                    url.BeginLoadInto(this.seriesLogoView, true);
                }
            }
        }
    }
}
