using EvdaLor.Const;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Widgets.SingleCells;
using EvdaLor.Localization;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using FFImageLoading;
using FFImageLoading.Extensions;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using Orientation = Android.Widget.Orientation;

namespace EvdaLor.Droid.Widgets.FriendActions
{
    /// <summary>
    /// Card for one issue's review. It arranges its children by hand into fixed rectangles: the
    /// cover at top left, price or progress below it, the review on the right, and "read more"
    /// below that.
    /// </summary>
    internal class SingleDetails : ViewGroup, ISingleWidgetUpdateListener, ICellView
    {
        private readonly SingleWidgetUpdater updater;
        private readonly CoverView cover;
        private readonly TextView infoView;
        private readonly LinearLayout details;
        private readonly WithArrowButton readMore;
        private readonly FadeButton detailsButton;

        private readonly TextView inSeriesNameView;
        private readonly TextView singleNameView;
        private readonly TextView reviewTextView;
        private readonly FrameLayout readMoreLayout;
        private readonly RatingView ratingView;

        private readonly int totalWidth;
        private readonly int totalHeight;


        private readonly int ratingWidht;
        private readonly int ratingHeight;

        private readonly Xamarin.Forms.Rectangle coverRect;
        private readonly Xamarin.Forms.Rectangle statePriceRect;
        private readonly Xamarin.Forms.Rectangle readMoreRect;
        private readonly Xamarin.Forms.Rectangle detailsRect;

        private readonly double spacing;


        public SingleDetails(Context context) : base (context)
        {
            // The updater passes the data to this view through the On... callbacks. It is
            // disposed when the view leaves the window.
            this.updater = new SingleWidgetUpdater (this);

            this.cover = new CoverView(context, RootPage.PanelWidth * 0.29);

            this.readMore = new WithArrowButton(context);

            this.detailsButton = new FadeButton(context);


            this.details = new LinearLayout(context) 
            { 
                Orientation = Orientation.Vertical,
            };

            this.inSeriesNameView = new TextView(context)
            {
                Gravity = GravityFlags.Left,
                Typeface = Themes.Bold,
            };
            this.inSeriesNameView.SetTextColor(Themes.DarkFontColor);;
            this.inSeriesNameView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.MediumFontSize);

            this.singleNameView = new TextView(context)
            {
                Gravity = GravityFlags.Left,
                Typeface = Themes.Light,
            };
            this.singleNameView.SetTextColor(Themes.DarkFontColor);;
            this.singleNameView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.LargeFontSize);

            this.reviewTextView = new TextView(context)
            {
                Gravity = GravityFlags.ClipVertical | GravityFlags.FillHorizontal,
                Typeface = Themes.Regular,
                Ellipsize = TextUtils.TruncateAt.End
            };
            this.reviewTextView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.MediumFontSize);
            this.reviewTextView.SetTextColor(Themes.DarkFontColor);;
            this.reviewTextView.SetMaxLines(6);

            this.infoView = new TextView (context)
            {
                Gravity = GravityFlags.Center,
                Typeface = Themes.Light,
            };
            this.infoView.SetTextColor(Themes.DarkFontColor);;
            this.infoView.SetTextSize(Android.Util.ComplexUnitType.Dip, Fonts.MediumFontSize);

            this.readMoreLayout = new FrameLayout(context);

            ratingView = new RatingView(context);

            this.spacing = General.Spacing;

            var totalW = RootPage.PanelWidth - 2 * spacing;

            var rightwidth = RootPage.PanelWidth * 0.05;
            // The height is the cover, plus half a spacing, plus the bottom row. The bottom row is
            // 5% of the panel width.
            var totalH = this.cover.CoverHeight + this.spacing / 2 + rightwidth;

            this.totalWidth  = totalW.ToPixels();
            this.totalHeight = totalH.ToPixels();

            this.ratingWidht = (RootPage.PanelWidth * 0.24).ToPixels();
            this.ratingHeight = (RootPage.PanelWidth * 0.055).ToPixels();

            this.coverRect = new Xamarin.Forms.Rectangle (0, 0, this.cover.CoverWidth, this.cover.CoverHeight);
            this.statePriceRect = new Xamarin.Forms.Rectangle (0, this.cover.CoverHeight + this.spacing / 2, this.cover.CoverWidth, rightwidth);
            // The right column starts one spacing past the cover. It is the full width minus the
            // cover and that gap.
            this.readMoreRect = new Xamarin.Forms.Rectangle (this.cover.CoverWidth + spacing, this.cover.CoverHeight + this.spacing / 2, totalW - this.cover.CoverWidth - this.spacing, rightwidth);
            // The details column subtracts only half a spacing, so it is half a spacing wider than
            // the read-more row.
            this.detailsRect = new Xamarin.Forms.Rectangle (this.cover.CoverWidth + spacing, 0, totalW - this.cover.CoverWidth - this.spacing / 2, this.cover.CoverHeight);

            // Clipping is turned off so children may draw past their rectangles.
            this.details.SetClipChildren(false);
            this.SetClipChildren(false);
        }

        public void PopulateLayout()
        {
            AddView(this.cover);
            AddView(this.infoView);

            this.readMoreLayout.AddView(this.readMore);
            AddView(this.readMoreLayout);

            this.details.AddView(this.inSeriesNameView);
            this.details.AddView(this.singleNameView);

            this.details.AddView(Themes.GetSpaceView(base.Context, this.spacing / 2, false));
            // Unlike the other views, the rating has a fixed size in pixels.
            this.details.AddView(ratingView, this.ratingWidht, this.ratingHeight);
            this.details.AddView(Themes.GetSpaceView(base.Context, this.spacing / 2, false));

            this.details.AddView(this.reviewTextView);
            AddView(this.details);
            // The button is added last, over the details rectangle, so it is drawn above the text
            // and catches taps there.
            AddView(this.detailsButton);
        }

        public void UpdateData(object data)
        {
            var userAction = (IUserAction)data;
            // This card reads AffectedWidget, not AffectedItem. It must be a SingleWidget; the
            // rest arrives through the updater callbacks.
            var single = (SingleWidget)(userAction.AffectedWidget);

            this.reviewTextView.Text = (userAction.ActionResult as Review)?.Text;
            this.ratingView.SetRating((userAction.ActionResult as Review)?.Stars ?? 5f, 5f);

            this.updater.SetData (single);
        }

        /// <summary>
        /// The measure specs are ignored. The view always reports the size fixed in the
        /// constructor, and each child is measured to its own rectangle.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            this.cover.Measure (this.coverRect);
            this.infoView.Measure (this.statePriceRect);
            this.readMoreLayout.Measure (this.readMoreRect);

            this.details.Measure (this.detailsRect);

            this.detailsButton.Measure (this.detailsRect);

            this.SetMeasuredDimension(this.totalWidth, this.totalHeight);
        }

        /// <summary>
        /// The children are laid out in the same rectangles used for measuring. The l, t, r, b
        /// values are not used.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            this.cover.Layout (this.coverRect);
            this.infoView.Layout (this.statePriceRect);
            this.readMoreLayout.Layout (this.readMoreRect);

            this.details.Layout (this.detailsRect);

            this.detailsButton.Layout (this.detailsRect);
        }


        public void OnWigetChanged(SingleWidget widget)
        {
            this.cover.OnWigetChanged (widget);
            this.inSeriesNameView.Text = widget.InSeriesName;

            this.readMore.Command = widget.NavigateToContentCommand;
            this.detailsButton.Command = widget.NavigateToContentCommand;
        }

        public void OnSingleChanged(Single single)
        {
            this.cover.OnSingleChanged (single);
            this.singleNameView.Text = single.Name;
        }

        public void OnRatingChanged(RatingData rating)
        {
            this.cover.OnRatingChanged (rating);
        }

        /// <summary>
        /// The price is shown only while the issue is not purchased. After a purchase the info line
        /// keeps whatever the reading-progress callback wrote.
        /// </summary>
        public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
        {
            this.cover.OnPriceChanged (inApp, isNew, isPurchased, widget);
            if (isPurchased == false)
            {
                this.infoView.Text = inApp.Price;;
            }
        }

        public void OnPurchasedChanged(EvdaLor.Models.PurchasedSingle pSingle)
        {
            this.cover.OnPurchasedChanged (pSingle);
        }

        /// <summary>
        /// Reading progress overwrites the info line, which it shares with the price.
        /// </summary>
        public void OnReadingStateChanged(ReadingState readingState)
        {
            this.cover.OnReadingStateChanged (readingState);       
            this.infoView.Text = ReadingProgressConverter.Convert(readingState);
        }

        public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
        {
            this.cover.OnDownloadChanged (reporter, widget);
        }

        public void OnProcessingStateChanged(bool isProcessing)
        {
            this.cover.OnProcessingStateChanged (isProcessing);
        }


        /// <summary>
        /// The updater is disposed so callbacks stop after detach. A later reattach does not make a
        /// new one.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            this.updater.Dispose();

            base.OnDetachedFromWindow();
        }
    }
}
