/*
 * Builds a vertical Android card for one single: a cover gallery with a download overlay, an info
 * block with rating, buy/read button and small facts, an expandable description, a nested list of
 * related singles, and an authors block. The constructor only creates and styles the views;
 * PopulateLayout attaches them, so it must run before the cell is shown. UpdateData passes a
 * SingleWidget to a SingleWidgetUpdater that was given this cell as its listener, and each
 * listener method below refreshes one group of views. The cell also subscribes to the widget's
 * PropertyChanged to refresh the nested list, and unsubscribes when the widget is replaced or the
 * cell is disposed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Widgets.RatingViews;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Droid.Widgets.SingleCells {
    sealed class FullSingleCell : LinearLayout, ICellView, ISingleWidgetUpdateListener {
        readonly GalleryWidget coverView;
        readonly TextButton readBuyButtonView;
        readonly TextView readingStateView;
        readonly MainRatingView ratingView;
        readonly TextView releaseDateView;
        readonly TextView pagesView;
        readonly ImageView ageView;
        readonly TextButton descriptionView;
        readonly WithArrowButton readMoreView;
        readonly SingleDownloadView downloadView;
        /// <summary>
        /// Created with this cell as its listener; the ICellView methods in the region below are
        /// the ones it is expected to drive.
        /// </summary>
        readonly SingleWidgetUpdater updater;
        readonly FrameLayout footerPanel;
        readonly View visionSpaceView;
        readonly AuthorsView authorsView;
        readonly ProgressBar processingView;
        readonly FoliantContentLayout foliantContentLayout;

        /// <summary>
        /// The widget currently bound; kept so its PropertyChanged handler can be removed when
        /// another widget arrives or the cell is disposed.
        /// </summary>
        SingleWidget widget;

        /// <summary>
        /// Description state toggled by ExpandCollapseDescription; the cell starts collapsed at
        /// four lines.
        /// </summary>
        bool isExpanded = false;

        /// <summary>
        /// Cover size in pixels, computed once per instance; used both for the gallery and for
        /// sizing and placing the download overlay inside it.
        /// </summary>
        readonly int coverHeight = Const.FullCover.SingleHeight.ToPixels();
        readonly int coverWidth = Const.SubPage.Width.ToPixels();

        string iconUrl;

        public FullSingleCell(Context context)
            : base(context)
        {
            // One command is shared by readMoreView and descriptionView, so tapping either the
            // description or the footer button toggles the same state.
            var expandCommand = new SyncCommand(ExpandCollapseDescription);

            coverView = new GalleryWidget(context, coverWidth, coverHeight);

            readBuyButtonView = new TextButton(context);

            ratingView = new MainRatingView(context);

            ageView = new ImageView(context);

            readMoreView = new WithArrowButton(context) { Command = expandCommand };

            downloadView = new SingleDownloadView(context);

            footerPanel = new FrameLayout(context);

            ratingView.SetTextColor(Themes.DarkFontColor);

            readingStateView = new TextView(context) {
                Gravity = GravityFlags.Center,
                Typeface = Themes.Light
            };
            readingStateView.SetTextColor(Themes.DarkFontColor);
            readingStateView.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.MediumFontSize);

            releaseDateView = new TextView(context) {
                Gravity = GravityFlags.Center,
                Typeface = Themes.Light
            };
            releaseDateView.SetTextColor(Themes.DarkFontColor);
            releaseDateView.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.MediumFontSize);

            pagesView = new TextView(context) {
                Gravity = GravityFlags.Center,
                Typeface = Themes.Light
            };
            pagesView.SetTextColor(Themes.DarkFontColor);
            pagesView.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.MediumFontSize);

            descriptionView = new TextButton(context) {
                Gravity = GravityFlags.FillHorizontal,
                Typeface = Themes.Regular,
                Ellipsize = TextUtils.TruncateAt.End,
                Command = expandCommand
            };
            // Collapsed height is four lines with an ellipsis at the end;
            // ExpandCollapseDescription restores this same value when collapsing.
            descriptionView.SetMaxLines(4);
            descriptionView.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.MediumFontSize);
            descriptionView.SetTextColor(Themes.DarkFontColor);
            descriptionView.SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
            descriptionView.SetVisualStyle(Color.Transparent, Themes.FadeBlueColor);

            readBuyButtonView = new TextButton(context) {
                Typeface = Themes.Bold,
                Gravity = GravityFlags.Center
            };
            readBuyButtonView.SetTextColor(Themes.WhiteFontColor);
            readBuyButtonView.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.MediumFontSize);

            foliantContentLayout = new FoliantContentLayout(context);

            Orientation = Orientation.Vertical;

            SetBackgroundColor(Themes.ReviewBackColor);

            // Must exist before UpdateData runs, because UpdateData calls updater.SetData on every
            // new widget.
            updater = new SingleWidgetUpdater(this);

            // These three views start Gone; OnSingleChanged shows the authors and separator for
            // non-bubble singles, and OnProcessingStateChanged shows the spinner.
            authorsView = new AuthorsView(context) { Visibility = ViewStates.Gone };

            visionSpaceView = new View(context) { Visibility = ViewStates.Gone };
            visionSpaceView.SetBackgroundColor(Themes.DarkBackgroundColor);

            processingView = new ProgressBar(context) { Visibility = ViewStates.Gone };
        }

        public void PopulateLayout() {
            // Every size here is a fraction of the sub-page width, converted to pixels. For a
            // width of 360 units, the rating view would be 160.2 by 30.6 units, the info block
            // 88.9 units tall, icons 21.6 units and the footer 25.2 units.
            var widthRatingView = (Const.SubPage.Width * 0.445).ToPixels();
            var heightRatingView = (Const.SubPage.Width * 0.085).ToPixels();

            var heightInfoView = (Const.SubPage.Width * 0.247).ToPixels();
            var iconSize = (Const.SubPage.Width * 0.06).ToPixels();
            var footerHeight = (Const.SubPage.Width * 0.07).ToPixels();

            // The spinner is 90% of the rating row height, so it fits inside the button row with a
            // small vertical gap.
            var dummySize = (int)(heightRatingView * 0.9);

            ratingView.SetSize(widthRatingView, heightRatingView, 1);

            // The download overlay sits inside the gallery, bottom-right, sized 30% by 20% of the
            // cover, raised 20% of the cover height from the bottom and held 10% of the cover
            // width from the right edge.
            coverView.AddView(
                downloadView,
                new FrameLayout.LayoutParams((int)(coverWidth * 0.3), (int)(coverHeight * 0.2)) {
                    Gravity = GravityFlags.BottomRight,
                    BottomMargin = (int)(coverHeight * 0.2),
                    RightMargin = (int)(coverWidth * 0.1)
                });

            SetPadding(0, 0, 0, Themes.Spacing);

            // The order of AddView calls fixes the vertical order: cover, info block, description,
            // footer, nested list, separator, authors. A child view can have only one parent, so
            // this method is meant to run once per cell.
            AddView(coverView, LayoutParams.MatchParent, coverHeight);

            var infoView = new FrameLayout(Context);
            infoView.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
            infoView.AddView(ratingView, new FrameLayout.LayoutParams(widthRatingView, heightRatingView) { Gravity = GravityFlags.Top | GravityFlags.Left });
            infoView.AddView(readBuyButtonView, new FrameLayout.LayoutParams(widthRatingView, heightRatingView) { Gravity = GravityFlags.Top | GravityFlags.Right });

            // TopMargin centers the spinner in the button row: (h - 0.9h) / 2 = 0.05h. With right
            // gravity, the right margin of widthRatingView - Spacing - dummySize places the
            // spinner's left edge Spacing inside the left edge of the buy/read button.
            infoView.AddView(processingView, new FrameLayout.LayoutParams(dummySize, dummySize, GravityFlags.Top | GravityFlags.Right) {
                TopMargin = (heightRatingView - dummySize) / 2,
                RightMargin = widthRatingView - Themes.Spacing - dummySize
            });

            // Bottom-left row of age icon, release date and page count, separated by spacer views
            // of Spacing width and limited to the rating view's width.
            LinearLayout l = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            l.AddView(ageView, iconSize, iconSize);
            l.AddView(Themes.GetSpaceView(Context, Themes.Spacing, true));
            l.AddView(releaseDateView, LayoutParams.WrapContent, iconSize);
            l.AddView(Themes.GetSpaceView(Context, Themes.Spacing, true));
            l.AddView(pagesView, LayoutParams.WrapContent, iconSize);

            infoView.AddView(l, new FrameLayout.LayoutParams(widthRatingView, iconSize) { Gravity = GravityFlags.Bottom | GravityFlags.Left });
            // Shares the bottom-right slot under the button; its text is either the price or the
            // reading progress, whichever callback ran last.
            infoView.AddView(readingStateView, new FrameLayout.LayoutParams(widthRatingView, iconSize) { Gravity = GravityFlags.Bottom | GravityFlags.Right });
            AddView(infoView, LayoutParams.MatchParent, heightInfoView);

            AddView(descriptionView);

            footerPanel.SetPadding(0, 0, Themes.Spacing, 0);
            footerPanel.AddView(readMoreView);
            AddView(footerPanel, LayoutParams.MatchParent, footerHeight);

            AddView(foliantContentLayout, LayoutParams.MatchParent, LayoutParams.WrapContent);
            // The separator has its own top margin and sits directly above the authors block; both
            // are hidden together for bubbles.
            AddView(visionSpaceView, new LinearLayout.LayoutParams(LayoutParams.MatchParent, Themes.Spacing) { TopMargin = Themes.Spacing });
            AddView(authorsView, LayoutParams.MatchParent, LayoutParams.WrapContent);
        }

        /// <summary>
        /// Data that is null or not a SingleWidget is treated as no widget: the updater receives
        /// null and the nested list is hidden.
        /// </summary>
        public void UpdateData(object data) {

            var newWidget = data as SingleWidget;

            // Reference equality skips rebinding the same widget, which also prevents subscribing
            // the handler twice.
            if (newWidget == widget)
                return;

            // Unsubscribing before binding the new widget keeps a previously bound widget from
            // updating this cell after it has been reused.
            if (widget != null) {
                widget.PropertyChanged -= OnWidgetPropertyChanged;
            }

            updater.SetData(newWidget);

            if (newWidget != null) {
                // The nested list is expanded when the widget reports FoliantContentsCollapsed as
                // false.
                foliantContentLayout.SetContent(
                    newWidget.FoliantContents,
                    newWidget.LocalizedSeriesId,
                    !newWidget.FoliantContentsCollapsed,
                    newWidget.ExpandFoliandContentsCommand
                );

                newWidget.PropertyChanged += OnWidgetPropertyChanged;

            } else {
                foliantContentLayout.Visibility = ViewStates.Gone;
            }

            // Stored last, so the next call can unsubscribe exactly the widget that was subscribed
            // here.
            widget = newWidget;
        }

        /// <summary>
        /// Reacts only to these two property names; all other changes reach the views through the
        /// updater. The sender is cast back to SingleWidget to read the current values.
        /// </summary>
        void OnWidgetPropertyChanged(object sender, PropertyChangedEventArgs args) {
            if (args.PropertyName == nameof(SingleWidget.FoliantContentsCollapsed)) {
                // Only the visible row count changes; the rows built by the last SetContent are
                // reused.
                foliantContentLayout.SetExpanded(!((SingleWidget) sender).FoliantContentsCollapsed);

            } else if (args.PropertyName == nameof(SingleWidget.FoliantContents)) {
                var w = ((SingleWidget) sender);
                foliantContentLayout.SetContent(
                    w.FoliantContents,
                    w.LocalizedSeriesId,
                    !w.FoliantContentsCollapsed,
                    w.ExpandFoliandContentsCommand
                );

            }
        }

        /// <summary>
        /// On explicit disposal, releases the updater and the gallery, then detaches from the
        /// widget so it no longer holds a reference to this cell.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing) {
                updater.Dispose();
                coverView.Dispose();

                if (widget != null) {
                    widget.PropertyChanged -= OnWidgetPropertyChanged;
                    widget = null;
                }
            }
        }

        #region ICellView implementation
        /// <summary>
        /// The parameter shadows the field of the same name. The overlay is set Invisible, which
        /// keeps its space, until OnDownloadChanged reports that the control should show.
        /// </summary>
        public void OnWigetChanged(SingleWidget widget) {
            coverView.SetData(widget.Data.GetImagesForGallery(), widget.ShowPreviewCommand);
            downloadView.Bind(widget);
            downloadView.Visibility = ViewStates.Invisible;
        }

        public void OnSingleChanged(Single single) {
            // Formats the date as four-digit year, two-digit month and two-digit day separated by
            // dots.
            releaseDateView.Text = single.ReleaseDate.ToString("yyyy.MM.dd");
            descriptionView.Text = single.Description;
            pagesView.Text = string.Format(AppResources.SinglePagesFormat, single.PagesCount);

            // bubble does not have authors, hide authorsView in this case
            if (single.IsBubble) {
                visionSpaceView.Visibility = ViewStates.Gone;
                authorsView.Visibility = ViewStates.Gone;
            } else {
                authorsView.SetAuthors(single.Authors);
                visionSpaceView.Visibility = ViewStates.Visible;
                authorsView.Visibility = ViewStates.Visible;
            }

            // Matched by exact string; any other code leaves the icon set by an earlier call, or
            // none.
            if (single.AgeCode == "0+") ageView.SetImageResource(Resource.Drawable.age0);
            else if (single.AgeCode == "6+") ageView.SetImageResource(Resource.Drawable.age6);
            else if (single.AgeCode == "12+") ageView.SetImageResource(Resource.Drawable.age12);
            else if (single.AgeCode == "16+") ageView.SetImageResource(Resource.Drawable.age16);
            else if (single.AgeCode == "18+") ageView.SetImageResource(Resource.Drawable.age18);
        }

        public void OnRatingChanged(RatingData rating) {
            ratingView.SetRating(rating);
        }

        /// <summary>
        /// Price, label, buy command and green style are set only for unpurchased items. For
        /// purchased items only the button is enabled and turned blue; its label and command come
        /// from OnDownloadChanged.
        /// </summary>
        public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget) {
            if (!isPurchased) {
                readBuyButtonView.Enabled = inApp.IsEnabled;
                // The price is written into readingStateView, the same slot OnReadingStateChanged
                // uses for progress.
                readingStateView.Text = inApp.Price;
                readBuyButtonView.Text = inApp.IsFree ? AppResources.Free : AppResources.Buy;
                readBuyButtonView.Command = widget.BuyCommand;
                readBuyButtonView.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);
            } else {
                readBuyButtonView.Enabled = true;
                readBuyButtonView.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
            }
        }

        public void OnPurchasedChanged(PurchasedSingle pSingle) {
        }

        public void OnReadingStateChanged(ReadingState readingState) {
            readingStateView.Text = ReadingProgressConverter.Convert(readingState);
        }

        public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget) {
            // Invisible rather than Gone keeps the overlay's space inside the gallery, so the
            // cover layout does not shift when it appears.
            downloadView.Visibility = reporter.ShowControl ? ViewStates.Visible : ViewStates.Invisible;
            downloadView.UpdateState(reporter);

            // In every download state, the button gets the widget's read command and the read
            // label.
            if (reporter.State == ProgressState.Complete) {
                readBuyButtonView.Command = widget.ReadCommand;
                readBuyButtonView.Text = AppResources.Read;
            } else {
                readBuyButtonView.Command = widget.ReadCommand;
                readBuyButtonView.Text = AppResources.Read;
            }
        }

        public void OnProcessingStateChanged(bool isProcessing) {
            // Gone removes the spinner from the button row entirely while nothing is processing.
            processingView.Visibility = isProcessing ? ViewStates.Visible : ViewStates.Gone;
        }
        #endregion

        /// <summary>
        /// Expanding lifts the line limit to 10000 and hides the footer with the read-more button;
        /// tapping the description then collapses it back to four lines and shows the footer again.
        /// </summary>
        void ExpandCollapseDescription() {
            if (isExpanded) {
                descriptionView.SetMaxLines(4);
                isExpanded = false;
                footerPanel.Visibility = ViewStates.Visible;
            } else {
                descriptionView.SetMaxLines(10000);
                isExpanded = true;
                footerPanel.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Nested list of related singles: a header row with a title and a show-all button, a
        /// summary line, then one text row per single. It starts Gone and is shown only when
        /// SetContent receives at least one single.
        /// </summary>
        sealed class FoliantContentLayout : LinearLayout {

            private readonly LinearLayout headerLayout;
            private readonly TextView title;
            private readonly TextView contents;
            private readonly WithArrowButton showAll;

            /// <summary>
            /// Row texts built by the last non-empty SetContent and reused by UpdateRows; null
            /// until then, which SetExpanded checks.
            /// </summary>
            private List<SpannableString> rows;

            public FoliantContentLayout(Context context): base(context) {
                headerLayout = new LinearLayout(context) {
                    Orientation = Orientation.Horizontal,
                };

                SetPadding(Themes.Spacing, Themes.Spacing, 0, Themes.Spacing);

                title = new TextView(context) {
                    Gravity = GravityFlags.Left,
                    Typeface = Themes.Bold,
                    Text = AppResources.SinglePageVolumeContentTitle,
                };
                title.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.LargeFontSize);
                title.SetTextColor(Themes.DarkFontColor);

                contents = new TextView(context) {
                    Gravity = GravityFlags.Left,
                    Typeface = Themes.Regular,
                    Text = AppResources.SinglePageVolumeContentTitle,
                };
                contents.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.MediumFontSize);
                contents.SetTextColor(Themes.DarkFontColor);

                showAll = new WithArrowButton(context) {
                    Visibility = ViewStates.Gone,
                    Text = AppResources.ShowAll
                };

                // Zero width with weight 1 lets the title take all remaining width, leaving the
                // show-all button at its natural width on the right.
                headerLayout.AddView(title, new LinearLayout.LayoutParams(0, LayoutParams.WrapContent, 1));
                headerLayout.AddView(showAll, new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent));

                Visibility = ViewStates.Gone;
                Orientation = Orientation.Vertical;
            }

            public void SetContent(IReadOnlyCollection<Single> singles, int seriesId, bool expanded, ICommand expandCommand) {
                // An empty or null collection hides the layout but leaves rows from an earlier
                // call in place.
                if (singles == null || singles.Count == 0) {
                    Visibility = ViewStates.Gone;
                } else {
                    Visibility = ViewStates.Visible;
                    rows = new List<SpannableString>(singles.Select( s => GetRowText(s, seriesId) ));
                    // The summary is the row count, the episodes word pluralized for that count,
                    // then " + " and the additional-materials text; with three rows it starts with
                    // "3 ".
                    contents.Text = rows.Count + " " + rows.Count.Pluralize(AppResources.SeriesEpisodes) + " + " + AppResources.SinglePageVolumeAdditionalMaterials;
                    showAll.Command = expandCommand;

                    UpdateRows(expanded);
                }
            }

            public void SetExpanded(bool expanded) {
                if (rows != null) {
                    UpdateRows(expanded);
                }
            }

            /// <summary>
            /// Rebuilds all children on every call: removes everything, re-adds the header and
            /// summary, then creates a new TextView for each shown row.
            /// </summary>
            private void UpdateRows(bool expanded) {

                RemoveAllViews();

                // If the minimum count were 3 and there were 5 rows, the collapsed list shows 3
                // rows and the show-all button, and the expanded list shows all 5 with no button.
                // With 3 or fewer rows the button stays hidden.
                var size = expanded ? rows.Count : System.Math.Min(rows.Count, Const.FullCover.MinFoliantContentsCount);

                showAll.Visibility = (expanded || rows.Count <= Const.FullCover.MinFoliantContentsCount) ? ViewStates.Gone: ViewStates.Visible;

                AddView(headerLayout, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                AddView(contents, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));

                for (var i = 0; i < size; i++) {
                    var tv = new TextView(Context) {
                        Gravity = GravityFlags.Left,
                        Typeface = Themes.Regular,
                        Text = AppResources.SinglePageVolumeContentTitle,
                    };
                    tv.SetTextSize(Android.Util.ComplexUnitType.Dip, Const.Fonts.MediumFontSize);
                    tv.SetTextColor(Themes.DarkFontColor);
                    // The formatted span text replaces the placeholder text set just above.
                    tv.TextFormatted = rows[i];
                    AddView(tv, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                }
            }

            /// <summary>
            /// Builds a row as an optional episode number followed by the single's name, with only
            /// the name part in bold.
            /// </summary>
            private SpannableString GetRowText(Single single, int seriesId) {
                string number = null;

                try {
                    // Enumerable.Single throws when no episode or more than one episode matches
                    // the series; the catch then leaves the row without a number.
                    var episode = single.Episodes.Single(e => e.SeriesId == seriesId);
                    if (episode.HasNumber) {
                        number = string.Format(AppResources.NumberFormat, episode.Number);
                    }

                } catch {
                    number = null;
                }

                if (number != null) {
                    var text = new SpannableString(number + " " + single.Name);
                    // The bold span starts right after the number, so it covers the space and the
                    // name. For a three-character number and the name "Abc", the text is seven
                    // characters long and characters 3 to 7 are bold.
                    text.SetSpan(new MyTypefaceSpan(Themes.Bold), number.Length, text.Length(), SpanTypes.ExclusiveExclusive);

                    return text;
                } else {
                    return new SpannableString(single.Name);
                }
            }

            /// <summary>
            /// Applies a given Typeface object directly to the paint, both when drawing and when
            /// measuring, so the text is measured with the same face it is drawn in.
            /// </summary>
            class MyTypefaceSpan: TypefaceSpan {
                private readonly Typeface typeface;

                public MyTypefaceSpan(Typeface typeface) : base("") {
                    this.typeface = typeface;
                }

                public override void UpdateDrawState(TextPaint ds) {
                    ApplyCustomTypeFace(ds, typeface);
                }

                public override void UpdateMeasureState(TextPaint paint) {
                    ApplyCustomTypeFace(paint, typeface);
                }

                static void ApplyCustomTypeFace(Paint paint, Typeface typeface) {
                    paint.SetTypeface(typeface);
                }
            }
        }

    }
}
