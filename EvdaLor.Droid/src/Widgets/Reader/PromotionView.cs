/*
 * Builds the reader's end-of-content promotion screen: a next-issue card with a buy or read
 * button, a series card with either an ended notice or a notify-on-new-issues toggle, and a titled
 * row of related issues. The owner calls AddPromotedSingle, AddPromotedSeries and
 * AddRelatedSingleCollection, and each appends its block to one inner LinearLayout in call order.
 * The constructor never attaches that inner layout, so it first appears when OnLayout posts it in,
 * and OnLayout also switches its stacking between vertical and horizontal when the view's aspect
 * changes. Each SingleView listens to its PromotedSingleViewModel's DataUpdated to swap its button
 * between buy and read, and OnHide detaches those listeners.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Converters;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Controls.Shadow;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Reader;
using FFImageLoading;
using FFImageLoading.Extensions;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Widgets.Reader
{
    /// <summary>
    /// Root container that shows only the inner layout, padded at the top by the reader menu bar
    /// height so the content starts below that bar.
    /// </summary>
    class PromotionView : FrameLayout, IShowAwareView
    {
        /// <summary>
        /// Factors applied to every font size and spacing unit handed to child views, e.g. a font
        /// multiplier of 2 turns a 14 dip size into 28 dip.
        /// </summary>
        readonly int fontMultiplyer;
        readonly int spacingMultiplyer;
        /// <summary>
        /// Holds every promoted block; its orientation is set in OnLayout, and it becomes a child
        /// only through the delayed post there.
        /// </summary>
        readonly LinearLayout layout;
        /// <summary>
        /// Null until the first layout pass, so the first OnLayout always sets the orientation and
        /// attaches the inner layout.
        /// </summary>
        bool? lastIsPortrait;
        /// <summary>
        /// Holds only the most recent next-issue card, and that card is the one OnHide
        /// unsubscribes.
        /// </summary>
        SeriesView seriesView;
        SingleView singleView;
        LinearLayout relatedView;

        /// <summary>
        /// Every related card created, kept so OnHide can detach each one from its view model.
        /// </summary>
        readonly List<SingleView> relatedSingleView = new List<SingleView>();

        public PromotionView(Context context, int fontMultiplyer, int spacingMultiplyer) : base(context)
        {
            this.fontMultiplyer = fontMultiplyer;
            this.spacingMultiplyer = spacingMultiplyer;
            var margin = Const.Reader.ReaderMenuBarHeight.ToPixels();
            layout = new LinearLayout(context);
            // Clipping is turned off on both levels so shadows, and badge overlays placed with
            // negative margins, can draw past their parents' bounds.
            layout.SetClipChildren(false);
            layout.SetClipToPadding(false);
            SetClipToPadding(false);
            SetClipChildren(false);
            SetBackgroundColor(Themes.ReaderPromotionBackColor);
            SetPadding(0, margin, 0, 0);
        }

        public void AddPromotedSingle(PromotedSingleViewModel singleViewModel)
        {
            // The card width comes from NextSingleCoverWidth in pixels; SingleView sizes its
            // texts, cover and button to that width.
            singleView = new SingleView(Context, Const.Reader.NextSingleCoverWidth.ToPixels(), fontMultiplyer, spacingMultiplyer);
            var single = singleViewModel.Single;
            // The heading is kept to one line and ellipsized at the end if it does not fit.
            var textView = new TextView(Context)
            {
                Gravity = GravityFlags.Center,
                Typeface = Themes.Bold,
                Text = AppResources.ReaderNextIssue,
                Ellipsize = TextUtils.TruncateAt.End
            };
            textView.SetMaxLines(1);
            textView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.ExtraLargeFontSize * fontMultiplyer);
            textView.SetTextColor(Themes.WhiteFontColor);
            singleView.AddView(textView, new LinearLayout.LayoutParams(-2, -2)
            {
                Gravity = GravityFlags.CenterHorizontal
            });
            // Spacing / 2 is integer division done before the multiplier: with Spacing 15 and
            // multiplier 2 the size passed is 7 * 2 = 14.
            singleView.AddView(Themes.GetSpaceView(Context, Themes.Spacing / 2 * spacingMultiplyer, false));

            string buttonText;
            string price = null;
            Color mainColor, pressedColor;
            ICommand command;
            // A null PurchasedSingle means the issue is not owned: the button is green, buys
            // through PurchaseCommand, and the line under the title shows the in-app price, which
            // stays null when InApp is null. An owned issue gets a blue read button and its
            // reading progress text instead.
            if (single.PurchasedSingle == null)
            {
                buttonText = AppResources.Buy;
                mainColor = Themes.GreenNormalColor;
                pressedColor = Themes.GreenPressedColor;
                command = singleViewModel.PurchaseCommand;
                price = single.InApp?.Price;
            }
            else
            {
                buttonText = AppResources.Read;
                mainColor = Themes.BlueNormalColor;
                pressedColor = Themes.BluePressedColor;
                command = singleViewModel.ReadCommand;
                price = ReadingProgressConverter.Convert(single.PurchasedSingle.ReadingState);
            }

            // The view model itself is the command parameter, and the cover and button share one
            // shadowed container.
            singleView.AddCoverWithButton(single.SmallCover, single.GetDiscountOfFreeUrl(), single.IsNovel, buttonText, mainColor, pressedColor, command, singleViewModel, true);
            singleView.AddText(single.Name, Themes.Bold, Const.Fonts.SmallFontSize, 2);
            singleView.AddText(price, Themes.Light, Const.Fonts.SmallFontSize);

            layout.AddView(singleView, new LinearLayout.LayoutParams(-2, -2)
            {
                Gravity = GravityFlags.Center
            });
            // Subscribing after the button exists lets later DataUpdated events restyle it between
            // buy and read.
            singleView.Subscribe(singleViewModel);
        }

        public void AddPromotedSeries(PromotedSeriesViewModel seriesViewModel)
        {
            seriesView = new SeriesView(seriesViewModel, Const.Reader.CurrentSeriesCoverWidth.ToPixels(), Context, fontMultiplyer, spacingMultiplyer);
            // The card is the cover width plus one multiplied spacing unit on each side: a 300 px
            // cover with Spacing 10 and multiplier 1 gets 320 px.
            layout.AddView(seriesView, new LinearLayout.LayoutParams(Const.Reader.CurrentSeriesCoverWidth.ToPixels() + 2 * spacingMultiplyer * Themes.Spacing, -2)
            {
                Gravity = GravityFlags.Center
            });
        }

        /// <summary>
        /// Builds a titled row of related issue cards and appends it to the inner layout after a
        /// square spacer. An empty list still adds the title row and an empty card row.
        /// </summary>
        public void AddRelatedSingleCollection(List<PromotedSingleViewModel> related)
        {
            // inner holds the cards side by side, fake is the title row, and relatedView stacks
            // the title row over the cards.
            var inner = new LinearLayout(Context)
            {
                Orientation = Orientation.Horizontal
            };
            var fake = new LinearLayout(Context)
            {
                Orientation = Orientation.Horizontal
            };
            relatedView = new LinearLayout(Context)
            {
                Orientation = Orientation.Vertical
            };
            
            // Each card has a cover, then a buy or read button chosen as in AddPromotedSingle,
            // then the name on up to two lines, then the price or reading progress.
            for (var i = 0; i < related.Count; i++)
            {
                var rel = related[i];
                var single = rel.Single;
                var singleView = new SingleView(Context, Const.Reader.RelatedSingleCoverWidth.ToPixels(), fontMultiplyer, spacingMultiplyer);
                singleView.AddCover(single.SmallCover, single.GetDiscountOfFreeUrl(), single.IsNovel);

                if (single.PurchasedSingle == null)
                {
                    singleView.AddButton(AppResources.Buy, Themes.GreenNormalColor, Themes.GreenPressedColor, rel.PurchaseCommand, rel);
                }
                else
                {
                    singleView.AddButton(AppResources.Read, Themes.BlueNormalColor, Themes.BluePressedColor, rel.ReadCommand, rel);
                }

                singleView.AddText(single.Name, Themes.Bold, Const.Fonts.SmallFontSize, 2);
                if (single.PurchasedSingle == null)
                {
                    singleView.AddText(single.InApp?.Price, Themes.Light, Const.Fonts.SmallFontSize);
                }
                else
                {
                    singleView.AddText(ReadingProgressConverter.Convert(single.PurchasedSingle.ReadingState), Themes.Light, Const.Fonts.SmallFontSize);
                }
                // A horizontal gap goes only between cards, so n cards get n - 1 gaps.
                if (i > 0)
                {
                    inner.AddView(Themes.GetSpaceView(Context, Themes.Spacing * spacingMultiplyer, true));
                }
                inner.AddView(singleView, -2, -2);
                relatedSingleView.Add(singleView);
                singleView.Subscribe(rel);
            }
            var se = new TextView(Context)
            {
                Gravity = GravityFlags.CenterHorizontal,
                Typeface = Themes.Bold,
                Text = AppResources.ReaderRelatedIssues
            };
            se.SetMaxLines(1);
            se.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize * fontMultiplyer);
            se.SetTextColor(Themes.WhiteFontColor);
            se.SetPadding(Themes.Spacing * spacingMultiplyer, 0, Themes.Spacing * spacingMultiplyer, 0);
            var line1 = new View(Context);
            line1.SetBackgroundColor(Themes.WhiteFontColor);
            var line2 = new View(Context);
            line2.SetBackgroundColor(Themes.WhiteFontColor);
            // Both lines are 1 dp tall with zero width and weight 1, so they split the space
            // beside the caption equally and center it between two rules.
            fake.AddView(line1, new LinearLayout.LayoutParams(0, 1.DpToPixels(), 1f){Gravity = GravityFlags.CenterVertical});
            fake.AddView(se);
            fake.AddView(line2, new LinearLayout.LayoutParams(0, 1.DpToPixels(), 1f) { Gravity = GravityFlags.CenterVertical });

            // The title row and the card row share the fixed RelatedSingleTotalWidth, so the rules
            // span the same width as the cards area.
            relatedView.AddView(fake, new FrameLayout.LayoutParams(Const.Reader.RelatedSingleTotalWidth.ToPixels(), -2));
            relatedView.AddView(Themes.GetSpaceView(Context, Themes.Spacing / 2 * spacingMultiplyer, false));
            relatedView.AddView(inner, new FrameLayout.LayoutParams(Const.Reader.RelatedSingleTotalWidth.ToPixels(), -2));
            // An empty view serves as a square spacer of one multiplied spacing unit, separating
            // the previous block from the related section in either orientation.
            layout.AddView(new View(Context), Themes.Spacing * spacingMultiplyer, Themes.Spacing * spacingMultiplyer);
            layout.AddView(relatedView, new LinearLayout.LayoutParams(-2, -2)
            {
                Gravity = GravityFlags.Center
            });
        }

        /// <summary>
        /// Orientation is rebuilt only when the portrait flag flips, so ordinary relayouts leave
        /// the children untouched.
        /// </summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // Portrait means strictly taller than wide; a square frame counts as landscape and
            // stacks horizontally.
            var isPortrait = right - left < bottom - top;
            if (lastIsPortrait != isPortrait)
            {
                lastIsPortrait = isPortrait;
                // The layout is detached before its orientation changes and re-added after a 50 ms
                // delay rather than inside this layout pass.
                RemoveView(layout);
                if (isPortrait)
                {
                    layout.Orientation = Orientation.Vertical;
                }
                else
                {
                    layout.Orientation = Orientation.Horizontal;
                }
                PostDelayed(() =>
                {
                    // If several flips happen within 50 ms, every post still runs, and this check
                    // keeps the layout from being added twice while it already has a parent, which
                    // Android rejects with an exception.
                    if (layout.Parent == null)
                    {
                        AddView(layout, new LayoutParams(-2, -2, GravityFlags.Center));
                    }
                }, 50);
            }
            base.OnLayout(changed, left, top, right, bottom);
        }

        public void OnShow()
        {
        }

        /// <summary>
        /// Detaches every card from its view model so DataUpdated no longer touches these views;
        /// any exception is swallowed so hiding never fails.
        /// </summary>
        public void OnHide()
        {
            try
            {
                singleView?.Subscribe(null);
                foreach (var view in relatedSingleView)
                {
                    view?.Subscribe(null);
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// A vertical card column whose texts, cover and button all use one fixed pixel width.
        /// readBuyButton and buttonLabel point at the last button created, and those are what
        /// DataUpdated restyles.
        /// </summary>
        class SingleView : LinearLayout
        {
            readonly Context context;
            readonly int width;
            readonly int fontMultiplyer;
            readonly int spacingMultiplyer;
            TextView buttonLabel;
            FrameButton readBuyButton;
            PromotedSingleViewModel viewModel;

            public SingleView(Context context, int width, int fontMultiplyer, int spacingMultiplyer) : base(context)
            {
                this.context = context;
                this.width = width;
                this.fontMultiplyer = fontMultiplyer;
                this.spacingMultiplyer = spacingMultiplyer;
                Orientation = Orientation.Vertical;
                SetClipToPadding(false);
                SetClipChildren(false);
            }

            /// <summary>
            /// Each text row takes the full card width and centers its text; maxLines caps its
            /// height and the overflow is ellipsized at the end.
            /// </summary>
            public void AddText(string text, Typeface typeface, double fontSize, int maxLines = 1)
            {
                var textView = new TextView(context)
                {
                    Gravity = GravityFlags.CenterHorizontal,
                    Typeface = typeface,
                    Text = text,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                textView.SetMaxLines(maxLines);
                textView.SetTextSize(ComplexUnitType.Dip, (float)fontSize * fontMultiplyer);
                textView.SetTextColor(Themes.WhiteFontColor);
                AddView(textView, new LayoutParams(width, -2)
                {
                    Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal
                });
            }

            /// <summary>
            /// Cover height is SingleRatio times width, and button height is the larger of width /
            /// 5 and ButtonHeight in pixels, so a width of 200 gives at least 40. With hasShadow,
            /// the cover-and-button container is wrapped in a ShadowViewContainer with a 10 dp
            /// shadow.
            /// </summary>
            public void AddCoverWithButton(string url, string discount, bool isNew, string text, Color mainColor, Color pressedColor, ICommand command, object parameter, bool hasShadow)
            {
                var coverHeight = (int)(Const.SmallCover.SingleRatio * width);
                var buttonHeight = Math.Max(width / 5, Const.SmallCover.ButtonHeight.ToPixels());
                readBuyButton = CreateButtonView(buttonHeight, text, mainColor, pressedColor, command, parameter);
                var cover = CreateCoverView(url, discount, isNew, coverHeight);
                var container = new LinearLayout(Context);
                container.SetClipToPadding(false);
                container.SetClipChildren(false);
                container.Orientation = Orientation.Vertical;
                container.AddView(cover, width, coverHeight);
                container.AddView(readBuyButton, width, buttonHeight);

                if (hasShadow)
                {
                    var shadowLayout = new ShadowViewContainer(container, new LinearLayout.LayoutParams(-2, -2))
                    {
                        ShadowSize = 10.DpToPixels()
                    };
                    AddView(shadowLayout, new LayoutParams(-2, -2)
                    {
                        Gravity = GravityFlags.CenterHorizontal
                    });
                }
                else
                {
                    AddView(container, new LayoutParams(-2, -2)
                    {
                        Gravity = GravityFlags.CenterHorizontal
                    });
                }
            }

            /// <summary>
            /// Adds only the cover at the card width; a button comes from a separate AddButton
            /// call.
            /// </summary>
            public void AddCover(string url, string discount, bool isNew)
            {
                var coverHeight = (int)(Const.SmallCover.SingleRatio * width);
                var cover = CreateCoverView(url, discount, isNew, coverHeight);
                AddView(cover, new LayoutParams(width, coverHeight)
                {
                    Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal
                });
            }

            /// <summary>
            /// Uses the same height rule as AddCoverWithButton, so related and next-issue buttons
            /// match at equal widths.
            /// </summary>
            public void AddButton(string text, Color mainColor, Color pressedColor, ICommand command, object parameter)
            {
                var buttonHeight = Math.Max(width / 5, Const.SmallCover.ButtonHeight.ToPixels());
                readBuyButton = CreateButtonView(buttonHeight, text, mainColor, pressedColor, command, parameter);
                AddView(readBuyButton, new LayoutParams(width, buttonHeight)
                {
                    Gravity = GravityFlags.Top | GravityFlags.CenterHorizontal
                });
            }

            /// <summary>
            /// Builds the cover image with optional overlays. Each overlay's size and negative
            /// margin are fixed fractions of the card width, so the badges keep their proportions
            /// and overhang at any width.
            /// </summary>
            View CreateCoverView(string url, string discount, bool isNew, int coverHeight)
            {
                var newWidth = (int)(width*172.0/307.0);
                var newHeight = (int)(newWidth*193.0/194.0);
                var magicNew = (int)(width*7.0/194.0*172.0/307.0);
                var discountWidth = (int)(width*133.0/307);
                var discountHeight = (int)(discountWidth*66.0/133.0);
                var magicDiscount = (int)(width*7.0/133.0*133.0/307.0);

                var imageWidget = new ImageWidget(context, width, coverHeight, true);
                imageWidget.SetBackgroundColor(Themes.DarkFontColor);
                // The new badge is pinned to the top right and pulled outside the cover by
                // negative margins; it is created with visibility Gone.
                if (isNew)
                {
                    var imageView = new ImageView(context)
                    {
                        Visibility = ViewStates.Gone
                    };
                    imageView.SetImageResource(Resource.Drawable.icon_series_upgate);
                    imageWidget.InsertViewAboveImage(imageView, new FrameLayout.LayoutParams(newWidth, newHeight, GravityFlags.Right | GravityFlags.Top)
                    {
                        TopMargin = -magicNew,
                        RightMargin = -magicNew
                    });
                }

                // A null or blank discount URL adds no badge. Otherwise the badge image loads
                // asynchronously and sits at the bottom left, raised by three fifths of its own
                // height and shifted past the left edge.
                if (!string.IsNullOrWhiteSpace(discount))
                {
                    var discountImage = new MyImageViewAsync(context);
                    discount.LoadImage(true, 250).Into(discountImage);
                    imageWidget.InsertViewAboveImage(discountImage, new FrameLayout.LayoutParams(discountWidth, discountHeight, GravityFlags.Left | GravityFlags.Bottom)
                    {
                        BottomMargin = discountHeight*3/5,
                        LeftMargin = -magicDiscount
                    });
                }
                // The cover URL is set after the overlays are inserted.
                imageWidget.Image = url;

                return imageWidget;
            }

            /// <summary>
            /// Creates a FrameButton that runs command with parameter. It has a centered label and,
            /// at its left edge, a square progress indicator as tall as the button. It overwrites
            /// buttonLabel, so a card tracks one button.
            /// </summary>
            FrameButton CreateButtonView(int height, string text, Color mainColor, Color pressedColor, ICommand command, object parameter)
            {
                var textLabel = new TextView(context)
                {
                    Typeface = Themes.Bold,
                    Gravity = GravityFlags.Center,
                    Text = text
                };
                var button = new FrameButton(context)
                {
                    Command = command,
                    CommandParameter = parameter
                };
                textLabel.SetTextColor(Themes.WhiteFontColor);
                textLabel.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize * fontMultiplyer);
                button.SetVisualStyle(mainColor,
                    pressedColor);
                button.AddView(textLabel);
                button.AddProgress(new FrameLayout.LayoutParams(height, height, GravityFlags.Left | GravityFlags.CenterVertical)
                {
                    LeftMargin = Themes.Spacing / 2 * spacingMultiplyer
                });
                buttonLabel = textLabel;
                return button;
            }

            /// <summary>
            /// Moves the DataUpdated handler from the current view model to newViewModel, and
            /// passing null only detaches. Because the handler is removed before it is added,
            /// subscribing the same model again never doubles it.
            /// </summary>
            public void Subscribe(PromotedSingleViewModel newViewModel)
            {
                if (viewModel != null)
                {
                    viewModel.DataUpdated -= ViewModelOnDataUpdated;
                }
                if (newViewModel != null)
                {
                    newViewModel.DataUpdated += ViewModelOnDataUpdated;
                }
                viewModel = newViewModel;
            }

            /// <summary>
            /// Restyles only the button and leaves the price or progress text as it was. The sender
            /// becomes the command parameter. If no button exists yet, or sender is not a
            /// PromotedSingleViewModel, the exception is swallowed and nothing changes.
            /// </summary>
            void ViewModelOnDataUpdated(object sender, EventArgs eventArgs)
            {
                try
                {
                    var newViewModel = (PromotedSingleViewModel) sender;

                    string buttonText;
                    Color mainColor, pressedColor;
                    ICommand command;
                    if (newViewModel.Single.PurchasedSingle == null)
                    {
                        buttonText = AppResources.Buy;
                        mainColor = Themes.GreenNormalColor;
                        pressedColor = Themes.GreenPressedColor;
                        command = newViewModel.PurchaseCommand;
                    }
                    else
                    {
                        buttonText = AppResources.Read;
                        mainColor = Themes.BlueNormalColor;
                        pressedColor = Themes.BluePressedColor;
                        command = newViewModel.ReadCommand;
                    }
                    readBuyButton.Command = command;
                    readBuyButton.CommandParameter = newViewModel;
                    readBuyButton.SetVisualStyle(mainColor, pressedColor);
                    buttonLabel.Text = buttonText;
                }
                catch (Exception)
                {
                   //ignore
                }
            }
        }

        /// <summary>
        /// Series card: the cover with the series logo and a darkening gradient over its lower
        /// part, a headline above, and below either the last release date or a tappable toggle for
        /// notifications about new issues.
        /// </summary>
        class SeriesView : LinearLayout
        {
            public SeriesView(PromotedSeriesViewModel seriesViewModel, int width, Context context, int fontMultiplyer, int spacingMultiplyer) : base(context)
            {
                SetClipChildren(false);
                SetClipToPadding(false);
                Orientation = Orientation.Vertical;
                var coverHeight = (int)(width * Const.SmallCover.SeriesRatio);

                var imageWidget1 = new ImageWidget(context, 0, 0, true);
                var imageWidget2 = new ImageWidget(context, 0, 0, true);
                var gradient = new View(context);
                gradient.SetBackground(new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[] { (int)Color.Transparent, (int)Themes.GradientDarkColor }));
                // The logo strip spans the cover width at 37% of its height, sits at the bottom
                // and is raised by one multiplied spacing unit. The gradient covers the lower
                // half, fading from transparent to dark.
                imageWidget1.InsertViewAboveImage(imageWidget2, new FrameLayout.LayoutParams(width, (int)(coverHeight * .37), GravityFlags.Bottom) { BottomMargin = Themes.Spacing * spacingMultiplyer });
                imageWidget1.InsertViewAboveImage(gradient, new FrameLayout.LayoutParams(-1, (int)(coverHeight / 2), GravityFlags.Bottom));
                imageWidget2.Image = seriesViewModel.Series.Logo;
                imageWidget1.Image = seriesViewModel.Series.SmallCover;
                imageWidget1.LayoutParameters = new LayoutParams(width, coverHeight)
                {
                    Gravity = GravityFlags.Center
                };

                var notifyText = new TextView(context)
                {
                    Gravity = GravityFlags.CenterHorizontal,
                    Typeface = Themes.Bold
                };
                notifyText.SetTextColor(Themes.WhiteFontColor);
                notifyText.SetMaxLines(1);
                notifyText.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.ExtraLargeFontSize * fontMultiplyer);

                var seriesContainer = new FrameLayout(context);
                seriesContainer.SetClipChildren(false);
                seriesContainer.SetClipToPadding(false);
                // The headline container is as wide as the cover, but its text child is twice as
                // wide and centered, so with clipping off a long headline spills evenly past both
                // sides.
                seriesContainer.LayoutParameters = new LayoutParams(Const.Reader.CurrentSeriesCoverWidth.ToPixels(), -2)
                {
                    Gravity = GravityFlags.Center
                };
                seriesContainer.AddView(notifyText, new FrameLayout.LayoutParams(2 * Const.Reader.CurrentSeriesCoverWidth.ToPixels(), -2, GravityFlags.CenterHorizontal));

                var hyperText = new TextView(context)
                {
                    Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                    Typeface = Themes.Bold
                };
                hyperText.SetMaxLines(1);
                hyperText.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.SmallFontSize * fontMultiplyer);
                hyperText.SetTextColor(Themes.WhiteFontColor);
                hyperText.LayoutParameters = new LayoutParams(-2, -2)
                {
                    Gravity = GravityFlags.Center
                };

                // A finished series shows a static last-release line. Otherwise the headline turns
                // yellow and the bottom line becomes a toggle button.
                if (seriesViewModel.Series.IsFinished)
                {
                    notifyText.Text = AppResources.SeriesWasEnded;
                    hyperText.Text = AppResources.ReaderLastReleaseAt + seriesViewModel.LastReleaseDate;

                    AddView(seriesContainer);
                    AddView(Themes.GetSpaceView(context, Themes.Spacing / 2 * spacingMultiplyer, false));
                    AddView(imageWidget1);
                    AddView(Themes.GetSpaceView(context, Themes.Spacing / 2 * spacingMultiplyer, false));
                    AddView(hyperText);
                }
                else
                {
                    notifyText.Text = AppResources.ReaderNewReleaseSoon;
                    // The leading spaces separate the caption from the checkbox beside it.
                    hyperText.Text = "    " + AppResources.ReaderSeriesNotify;
                    notifyText.SetTextColor(Themes.YellowFontColor);
                    var command = new FrameButton(context);
                    var container = new LinearLayout(context)
                    {
                        Orientation = Orientation.Horizontal
                    };

                    ImageView checkBox = new ImageView(context);
                    checkBox.SetScaleType(ImageView.ScaleType.FitXy);
                    checkBox.SetBackgroundColor(Themes.GreyFontColor);
                    // The tick shows when notifications are on; a null bitmap leaves only the grey
                    // square.
                    if (seriesViewModel.NotifyOnNewSingles)
                    {
                        checkBox.SetImageResource(Resource.Drawable.series_tick);
                    }
                    else
                    {
                        checkBox.SetImageBitmap(null);
                    }
                    container.AddView(checkBox, new LayoutParams(Themes.Spacing*spacingMultiplyer,
                        Themes.Spacing*spacingMultiplyer)
                    {
                        Gravity = GravityFlags.Center
                    });
                    container.AddView(hyperText);
                    command.AddView(container, new ViewGroup.LayoutParams(-2, -2));
                    // Each tap flips NotifyOnNewSingles on the view model and redraws the tick
                    // from the new value, so the checkbox follows the model rather than keeping
                    // its own state.
                    command.Command = new SyncCommand(() =>
                    {
                        seriesViewModel.NotifyOnNewSingles = !seriesViewModel.NotifyOnNewSingles;
                        if (seriesViewModel.NotifyOnNewSingles)
                        {
                            checkBox.SetImageResource(Resource.Drawable.series_tick);
                        }
                        else
                        {
                            checkBox.SetImageBitmap(null);
                        }
                    }); 

                    AddView(seriesContainer);
                    AddView(Themes.GetSpaceView(context, Themes.Spacing / 2 * spacingMultiplyer, false));
                    AddView(imageWidget1);
                    AddView(Themes.GetSpaceView(context, Themes.Spacing / 2 * spacingMultiplyer, false));
                    AddView(command, new LayoutParams(-2, -2)
                    {
                        Gravity = GravityFlags.Center
                    });
                }

            }
        }
    }
}
