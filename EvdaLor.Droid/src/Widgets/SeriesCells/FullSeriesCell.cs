/*
 * Builds the detailed header cell for one series: a cover with the series logo and rating laid
 * over it, a title row with the episode count and either a notification switch or an "ended"
 * label, a collapsible description, a read-more footer and an optional subscription block. The
 * constructor creates and styles the children, PopulateLayout sizes and stacks them, and
 * UpdateData binds them to a SeriesWidget. While a series is bound, the cell follows rating and
 * subscription changes and writes switch changes back to the widget. UpdateData and
 * OnDetachedFromWindow remove these handlers, so a recycled or detached cell stops reacting to a
 * series it no longer shows.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Widgets.RatingViews;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;
using Square.Picasso;

namespace EvdaLor.Droid.Widgets.SeriesCells
{
    internal sealed class FullSeriesCell : LinearLayout, ICellView
    {
        private readonly TextButton descriptionView;
        private readonly TextView singleCountView;
        private readonly ImageWidget coverView;
        private readonly WithArrowButton readMoreView;
        private readonly MySwitch switchView;
        private readonly MyImageViewAsync seriesLogoView;
        private readonly MainRatingView ratingView;
        private readonly FrameLayout footerPanel;
        private readonly TextView notifyTextView;
        private readonly TextView endedTextView;
        private readonly SubscriptionView subscription;
        private readonly View bottomSpacingView;
        /// <summary>
        /// The series currently bound. It is null before the first UpdateData, after UpdateData
        /// receives unsupported data, and after the cell is detached.
        /// </summary>
        private SeriesWidget widget;
        /// <summary>
        /// Whether the description shows all its lines. Only ExpandCollapseDescription flips it,
        /// and UpdateData does not reset it, so a reused cell keeps the expansion state it had for
        /// the previous series.
        /// </summary>
        private bool isExpanded;

        public FullSeriesCell(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
            // The read-more button and the description text share this one command, so tapping
            // either toggles the same expansion state.
            var toggleCommand = new SyncCommand(ExpandCollapseDescription);
            coverView = new ImageWidget(context, SubPage.Width.ToPixels(), FullCover.SeriesHeight.ToPixels(), true);
            readMoreView = new WithArrowButton(context) {Command = toggleCommand};
            // The switch is 12% of the page width, and PopulateLayout reserves the same width for
            // it in the title row.
            switchView = new MySwitch(context, (SubPage.Width*0.12).ToPixels()) {IsChecked = true};
            seriesLogoView = new MyImageViewAsync(context);
            ratingView = new MainRatingView(context);
            ratingView.SetTextColor(Themes.WhiteFontColor);
            descriptionView = new TextButton(context)
            {
                Gravity = GravityFlags.FillHorizontal,
                Typeface = Themes.Regular,
                Ellipsize = TextUtils.TruncateAt.End,
                Command = toggleCommand
            };
            // The collapsed description shows four lines, ellipsized at the end;
            // ExpandCollapseDescription returns to this limit when collapsing.
            descriptionView.SetMaxLines(4);
            descriptionView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
            descriptionView.SetTextColor(Themes.DarkFontColor);
            descriptionView.SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
            descriptionView.SetVisualStyle(Color.Transparent, Themes.FadeBlueColor);

            singleCountView = new TextView(context){Gravity = GravityFlags.CenterVertical | GravityFlags.Left, Typeface = Themes.Bold};
            singleCountView.SetTextColor(Themes.DarkFontColor);
            singleCountView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);

            notifyTextView = new TextView(context)
            {
                Gravity = GravityFlags.CenterVertical | GravityFlags.Left,
                Typeface = Themes.Bold,
                Text = AppResources.SeriesNovelsNotify
            };
            notifyTextView.SetTextColor(Themes.DarkFontColor);
            notifyTextView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
            endedTextView = new TextView(context)
            {
                Gravity = GravityFlags.CenterVertical | GravityFlags.Left,
                Typeface = Themes.Bold,
                Text = AppResources.SeriesWasEnded,
                Visibility = ViewStates.Gone
            };
            endedTextView.SetTextColor(Themes.DarkFontColor);
            endedTextView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
            footerPanel = new FrameLayout(context);
            bottomSpacingView = new View(context);
            subscription = new SubscriptionView(Context);
        }

        /// <summary>
        /// Stacks the cover, title row, description, footer, spacer and subscription block
        /// vertically. A second call would try to re-add children that already have a parent, which
        /// Android rejects, so it runs once per cell.
        /// </summary>
        public void PopulateLayout()
        {
            SetBackgroundColor(Themes.ReviewBackColor);

            // Every size is a fraction of the page width converted to pixels. For a page 1000 px
            // wide, singleCountWidth is 445, the notify and ended heights are 50, and the rating
            // is 385 by 80.
            var singleCountWidth = (int) (SubPage.Width*0.445).ToPixels();
            var coverHeight = FullCover.SeriesHeight.ToPixels();
            var coverWidth = SubPage.Width.ToPixels();
            var notifyHeight = (int) (SubPage.Width*0.05).ToPixels();
            var notifyWidth = (SubPage.Width*0.12).ToPixels();
            var endedHeight = (int) (SubPage.Width*0.05).ToPixels();
            var ratingHeight = (int) (SubPage.Width*0.08).ToPixels();
            var ratingWidth = (int) (SubPage.Width*0.385).ToPixels();

            ratingView.SetSize(ratingWidth, ratingHeight);
            // The logo spans the left half of the cover and 37% of its height, and its bottom edge
            // sits on the cover's vertical midline.
            coverView.InsertViewAboveImage(seriesLogoView,
                new FrameLayout.LayoutParams(coverWidth/2, (int) (coverHeight*0.37))
                    {Gravity = GravityFlags.Bottom|GravityFlags.Left, BottomMargin = coverHeight/2});
            // The rating starts one spacing below the midline, centred in the left half. For a
            // 1000 px cover the left margin is (500 - 385) / 2 = 57 px.
            coverView.InsertViewAboveImage(ratingView,
                new FrameLayout.LayoutParams(ratingWidth, ratingHeight)
                    {Gravity = GravityFlags.Left|GravityFlags.Top, TopMargin = coverHeight/2 + Themes.Spacing, LeftMargin = (coverWidth/2 - ratingWidth)/2});
            SetPadding(0, 0, 0, 0);

            AddView(coverView, ViewGroup.LayoutParams.MatchParent, coverHeight);
            var titleView = new FrameLayout(Context);
            titleView.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
            titleView.AddView(singleCountView,
                new FrameLayout.LayoutParams(singleCountWidth, notifyHeight) {Gravity = GravityFlags.Left});
            // The switch is right-aligned, and the notify label's right margin of the switch width
            // plus half a spacing places the label just left of it. The ended label shares the
            // right edge and is visible only when both of those are hidden.
            titleView.AddView(switchView,
                new FrameLayout.LayoutParams((int)notifyWidth, endedHeight) {Gravity = GravityFlags.Right});
            titleView.AddView(notifyTextView,
                new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, notifyHeight)
                {
                    Gravity = GravityFlags.CenterVertical | GravityFlags.Right,
                    RightMargin = (int) notifyWidth + Themes.Spacing/2
                });
            titleView.AddView(endedTextView,
                new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, notifyHeight) {Gravity = GravityFlags.Right});

            // The row height adds two spacings to cover the title row's top and bottom padding.
            AddView(titleView,
                ViewGroup.LayoutParams.MatchParent, notifyHeight + Themes.Spacing*2);
            AddView(descriptionView);
            footerPanel.SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
            footerPanel.AddView(readMoreView);
            // The footer holds only the read-more button, and ExpandCollapseDescription hides the
            // whole footer while the description is expanded.
            AddView(footerPanel, ViewGroup.LayoutParams.MatchParent, notifyHeight);
            AddView(bottomSpacingView,ViewGroup.LayoutParams.MatchParent, Themes.Spacing);
            // The subscription block stays hidden until UpdateData or a Subscriptions change
            // supplies a non-null value.
            AddView(subscription);
            subscription.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Detaches the handlers from the previous widget first, then accepts either a SeriesWidget
        /// or a SeriesViewModel, from which it uses the Series. For any other data, or null, widget
        /// becomes null and the method returns: the previous texts and images stay on screen and no
        /// handlers are attached.
        /// </summary>
        public void UpdateData(object data)
        {
            if (widget != null)
            {
                switchView.CheckedChanged -= OnSwitchCheckedChange;
                widget.Data.PropertyChanged -= OnSeriePropertyChanged;
                widget.PropertyChanged -= OnWidgetPropertyChanged;
            }
            widget = data as SeriesWidget ?? (data as SeriesViewModel)?.Series;
            if (widget == null) 
                return;

            descriptionView.Text = widget.Data.Description; 
            coverView.Image = widget.Data.Cover;
            // For Count 3, the format receives 3 together with the plural form of the episodes
            // word that LanguageHelper picks for 3.
            singleCountView.Text = string.Format(AppResources.SingleInSeriesCountFormat, widget.Data.Count, LanguageHelper.Pluralize(widget.Data.Count, AppResources.SeriesEpisodes));
            widget.Data.PropertyChanged += OnSeriePropertyChanged;

            // The switch handler is attached before IsChecked is set from the widget. Any change
            // event that the assignment raises therefore writes the widget's own value back to it.
            switchView.CheckedChanged += OnSwitchCheckedChange;
            widget.PropertyChanged += OnWidgetPropertyChanged;

            switchView.IsChecked = widget.NotifyOnNewSingles;
            widget.Data.Logo.BeginLoadInto(seriesLogoView);
            ratingView.SetRating(widget.Data.Rating);
            // A finished series shows only the ended label in the title row; an ongoing series
            // shows the notify label and the switch.
            notifyTextView.Visibility = widget.Data.IsFinished ? ViewStates.Gone : ViewStates.Visible;
            switchView.Visibility = widget.Data.IsFinished ? ViewStates.Gone : ViewStates.Visible;
            endedTextView.Visibility = widget.Data.IsFinished ? ViewStates.Visible : ViewStates.Gone;
            subscription.UpdateData(widget.Subscriptions);
            // A null Subscriptions hides the block; OnWidgetPropertyChanged applies the same rule.
            subscription.Visibility = widget.Subscriptions != null ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Handles only Subscriptions changes; other widget properties, including
        /// NotifyOnNewSingles, do not update the cell. A sender that is not a SeriesWidget yields
        /// null, which hides the block.
        /// </summary>
        private void OnWidgetPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(SeriesWidget.Subscriptions))
            {
                var subs = (sender as SeriesWidget)?.Subscriptions;
                subscription.UpdateData(subs);
                subscription.Visibility = subs != null ? ViewStates.Visible : ViewStates.Gone;
            }
        }


        /// <summary>
        /// Pushes the switch state into the bound widget; the null check covers change events that
        /// arrive while no series is bound.
        /// </summary>
        private void OnSwitchCheckedChange(object sender, bool isChecked)
        {
            if (widget != null)
            {
                widget.NotifyOnNewSingles = isChecked;
            }
        }

        /// <summary>
        /// Refreshes only the rating overlay. The sender is cast directly to Series, so the event
        /// must come from a Series instance.
        /// </summary>
        private void OnSeriePropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(Series.Rating))
            {
                ratingView.SetRating(((Series) sender).Rating);
            }
        }

        /// <summary>
        /// Expanding raises the line limit to 10000, which lets the whole description show, and
        /// hides the footer with the read-more button. While expanded, collapsing is done by
        /// tapping the description itself.
        /// </summary>
        private void ExpandCollapseDescription()
        {
            if (isExpanded)
            {
                descriptionView.SetMaxLines(4);
                footerPanel.Visibility = ViewStates.Visible;
            }
            else
            {
                descriptionView.SetMaxLines(10000);
                footerPanel.Visibility = ViewStates.Gone;
            }
            isExpanded = !isExpanded;
        }

        /// <summary>
        /// Removes the same three handlers as UpdateData and clears widget, so a detached cell
        /// holds no subscriptions to the series until UpdateData binds it again.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            if (widget != null)
            {
                switchView.CheckedChanged -= OnSwitchCheckedChange;
                widget.Data.PropertyChanged -= OnSeriePropertyChanged;
                widget.PropertyChanged -= OnWidgetPropertyChanged;
            }
            widget = null;
            base.OnDetachedFromWindow();
        }
    }
}
