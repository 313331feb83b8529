/*
 * Shows a warning text and, for a list of Subscription objects, a header row for the first active
 * subscription followed by one purchase row per subscription in list order. UpdateData reconciles
 * existing children with the new list instead of rebuilding them. UpdateActive adds or removes the
 * header at index 0, then purchase rows are trimmed or appended until their count matches, and
 * each is rebound. The separator and warning text from the constructor stay after the rows.
 * Passing anything other than a List of Subscription removes every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using FFImageLoading.Extensions;

namespace EvdaLor.Droid.Widgets
{
    internal sealed class SubscriptionView : LinearLayout
    {
        /// <summary>
        /// Null whenever no header is shown; UpdateData uses it to tell whether rows start at index
        /// 0 or 1.
        /// </summary>
        private ActiveView activeView;

        #region Class ActiveView

        /// <summary>
        /// Header row for the active subscription: an icon at the left and, to its right, the
        /// activity title and expiry date.
        /// </summary>
        private sealed class ActiveView : FrameLayout
        {
            private readonly TextView typeView;
            private readonly TextView expireView;
            /// <summary>
            /// Row width is the page width less the padding on both sides. Height is 6% of the page
            /// width and sizes both the square icon and the text boxes.
            /// </summary>
            private readonly int width = (Const.SubPage.Width - 2 * Themes.Spacing).ToPixels();
            private readonly int height = (Const.SubPage.Width * 0.06).ToPixels();

            public ActiveView(Context context) : base(context)
            {
                ImageView imageView = new ImageView(context);
                imageView.SetImageResource(Resource.Drawable.sub_more);

                typeView = new TextView(context)
                {
                    Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                    Typeface = Themes.Bold,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                typeView.SetTextColor(Themes.DarkFontColor);
                typeView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
                typeView.SetMaxLines(1);

                expireView = new TextView(context)
                {
                    Gravity = GravityFlags.Right | GravityFlags.CenterVertical,
                    Typeface = Themes.Bold,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                expireView.SetTextColor(Themes.DarkFontColor);
                expireView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
                expireView.SetMaxLines(1);

                AddView(imageView, new FrameLayout.LayoutParams(height, height, GravityFlags.Left));
                // A 1-pixel-wide empty view of icon height plus spacing gives the frame its
                // minimum height, so the bottom-aligned separator sits below the row content
                // rather than over it.
                AddView(new View(context), 1, height + Themes.Spacing);
                // Both text views get the same right-aligned box beside the icon. The title's left
                // gravity and the date's right gravity place them at opposite ends of that one
                // line.
                AddView(typeView, new FrameLayout.LayoutParams(width - Themes.Spacing - height, height, GravityFlags.Right));
                AddView(expireView, new FrameLayout.LayoutParams(width - Themes.Spacing - height, height, GravityFlags.Right));
                AddView(GetSeparator(context), new FrameLayout.LayoutParams(LayoutParams.MatchParent, 1.DpToPixels(), GravityFlags.Bottom));
                SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, 0);
                SetBackgroundColor(Themes.ReviewBackColor);
            }

            public void SetData(Subscription subscription)
            {
                typeView.Text = subscription.ActivityTitle;
                expireView.Text = subscription.ExpirationDateString;
            }
        }


        #endregion

        #region Class AvailableView

        /// <summary>
        /// Purchase row: a title with an optional discount badge and a fixed-size buy button on the
        /// first line, the description below, then spacing and a separator.
        /// </summary>
        private sealed class AvailableView : LinearLayout
        {
            private readonly TextView titleView;
            private readonly TextButton.WithProgress buyButton;
            private readonly TextView descriptionView;
            private readonly TextView discuntView;

            public AvailableView(Context context) : base(context)
            {
                titleView = new TextView(context)
                {
                    Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                    Typeface = Themes.Bold,
                    Ellipsize = TextUtils.TruncateAt.End
                };
                titleView.SetTextColor(Themes.DarkFontColor);
                titleView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
                titleView.SetMaxLines(1);
                titleView.SetPadding(0, 0, Themes.Spacing, 0);

                discuntView = new TextView(context)
                {
                    Gravity = GravityFlags.Center,
                    Typeface = Themes.Bold
                };
                discuntView.SetTextColor(Themes.WhiteFontColor);
                discuntView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
                discuntView.SetMaxLines(1);

                discuntView.SetPadding(Themes.Spacing / 2, 0, Themes.Spacing / 2, 0);
                discuntView.SetBackgroundColor(Themes.RedNotificationColor);

                buyButton = TextButton.CreateButtonWithProgress(context, (Const.SubPage.Width * 0.082).ToPixels());
                buyButton.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);

                descriptionView = new TextView(context)
                {
                    Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
                    Typeface = Themes.Regular
                };
                descriptionView.SetTextColor(Themes.DarkFontColor);
                descriptionView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);

                Orientation = Orientation.Vertical;

                LinearLayout line = new LinearLayout(context);

                LinearLayout innerLine = new LinearLayout(context) { Orientation = Orientation.Horizontal };
                innerLine.SetPadding(0, 0, Themes.Spacing / 2, 0);
                innerLine.AddView(titleView);
                innerLine.AddView(discuntView, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) { Gravity = GravityFlags.CenterVertical });

                // Zero width with weight 1 gives the title area whatever the fixed-width button
                // leaves, so a long title is ellipsized instead of pushing the button out.
                line.AddView(innerLine, new LayoutParams(0, LayoutParams.WrapContent, 1) { Gravity = GravityFlags.CenterVertical });
                // Button width is a third of the page width minus four spacings, and its height is
                // 8.2% of the page width. For a 360 page and spacing 10 that is (360 - 40) / 3 ≈
                // 106.7 wide and about 29.5 high, both converted to pixels.
                line.AddView(buyButton, new LayoutParams(((Const.SubPage.Width - Const.General.Spacing * 4) / 3).ToPixels(), (Const.SubPage.Width * 0.082).ToPixels(), 0));

                AddView(line, LayoutParams.MatchParent, LayoutParams.WrapContent);
                AddView(descriptionView, LayoutParams.MatchParent, LayoutParams.WrapContent);
                AddView(new View(context), 1, Themes.Spacing);
                AddView(GetSeparator(context), new LayoutParams(LayoutParams.MatchParent, 1.DpToPixels()));
                SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

                SetBackgroundColor(Themes.ReviewBackColor);
            }

            public void SetData(Subscription subscription)
            {
                // A null entry only detaches the command, so tapping does nothing while the texts
                // from the previous binding stay on screen.
                if (subscription == null)
                {
                    buyButton.Command = null;
                    buyButton.CommandParameter = null;
                    return;
                }
                // The active subscription also gets a purchase row, titled with its renewal title.
                titleView.Text = subscription.IsActive ? subscription.RenewTitle : subscription.Title;
                buyButton.Text = subscription.Price;
                buyButton.Command = subscription.SubscribeCommand;
                buyButton.CommandParameter = subscription;
                descriptionView.Text = subscription.Description;
                discuntView.Text = subscription.DiscountString;
                // The badge shows only for discounts from 1 to 99 inclusive. A discount of 0 or
                // 100 hides it, though its text is still set.
                if (subscription.Discount >= 1 && subscription.Discount <= 99)
                {
                    discuntView.Visibility = ViewStates.Visible;
                }
                else
                {
                    discuntView.Visibility = ViewStates.Gone;
                }
            }

            /// <summary>
            /// Builds a framed button with centered white bold text and a square progress indicator
            /// of the given height at its left edge, inset by half the spacing.
            /// </summary>
            private static FrameButton CreateButtonView(Context context, int height, string text, Color mainColor, Color pressedColor)
            {
                TextView textView = new TextView(context)
                {
                    Typeface = Themes.Bold,
                    Gravity = GravityFlags.Center,
                    Text = text
                };
                FrameButton button = new FrameButton(context);
                textView.SetTextColor(Themes.WhiteFontColor);
                textView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
                button.SetVisualStyle(mainColor, pressedColor);
                button.AddView(textView);

                FrameLayout.LayoutParams progressParams = new FrameLayout.LayoutParams(height, height, GravityFlags.Left | GravityFlags.CenterVertical);
                progressParams.LeftMargin = Themes.Spacing / 2;
                button.AddProgress(progressParams);
                return button;
            }
        }


        #endregion

        public SubscriptionView(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;

            TextView text = new TextView(context)
            {
                Gravity = GravityFlags.Left,
                Typeface = Themes.Regular,
                Text = AppResources.SubscriptoinWarning
            };
            text.SetTextColor(Themes.DarkFontColor);
            text.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.MediumFontSize);
            text.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
            text.SetBackgroundColor(Themes.ReviewBackColor);

            // These two views are added before any rows, and rows are later inserted ahead of
            // them, so they stay at the bottom.
            AddView(GetSeparator(context));
            AddView(text, LayoutParams.MatchParent, LayoutParams.WrapContent);

            SetBackgroundColor(Themes.DarkBackgroundColor);
            SetPadding(0, Themes.Spacing, 0, 0);
        }

        public void UpdateData(object data)
        {
            // Null or any other type gives null here and takes the removal branch below.
            List<Subscription> subs = data as List<Subscription>;
            UpdateActive(subs?.FirstOrDefault(s => s.IsActive));
            if (subs != null)
            {
                List<AvailableView> availables = new List<AvailableView>();
                // Purchase rows start right after the header: at index 1 when it exists and at 0
                // otherwise.
                int headerCount = activeView == null ? 0 : 1;
                for (int i = 0; i < ChildCount; i++)
                {
                    AvailableView view = GetChildAt(i) as AvailableView;
                    if (view != null)
                        availables.Add(view);
                }
                // Rows sit together right after the header, so removing at headerCount drops the
                // first row each time. With four rows and two subscriptions, two passes remove the
                // first two rows and the rest are rebound.
                while (availables.Count > subs.Count)
                {
                    RemoveViewAt(headerCount);
                    availables.RemoveAt(0);
                }
                while (subs.Count > availables.Count)
                {
                    AvailableView available = new AvailableView(Context);
                    // Inserting at the row count plus the header offset appends after the existing
                    // rows but before the separator and warning text.
                    AddView(available, availables.Count + headerCount, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                    availables.Add(available);
                }
                // Every row is rebound, so row i always shows subs[i], even if it showed another
                // subscription before.
                for (int i = 0; i < subs.Count; i++)
                {
                    availables[i].SetData(subs[i]);
                }
            }
            else
            {
                List<View> viewsToRemove = new List<View>();
                // Views are gathered first and removed afterwards, because removing inside the
                // index loop would shift later children and skip some.
                for (int i = 0; i < ChildCount; i++)
                {
                    ActiveView active = GetChildAt(i) as ActiveView;
                    if (active != null)
                    {
                        activeView = null;
                        viewsToRemove.Add(active);
                    }
                    AvailableView available = GetChildAt(i) as AvailableView;
                    if (available != null)
                    {
                        viewsToRemove.Add(available);
                    }
                }
                foreach (View view in viewsToRemove)
                {
                    RemoveView(view);
                }
            }
        }

        /// <summary>
        /// The separator has no size of its own; callers that pass layout parameters give it a 1 dp
        /// height.
        /// </summary>
        private static View GetSeparator(Context context)
        {
            View separator = new View(context);
            separator.SetBackgroundColor(Themes.AccordionHeaderColor);
            return separator;
        }

        private void UpdateActive(Subscription subscription)
        {
            // With no active subscription the header is removed and the field reset, so the next
            // active one gets a fresh header.
            if (subscription == null)
            {
                if (activeView != null)
                {
                    RemoveView(activeView);
                }
                activeView = null;
            }
            else if (activeView == null)
            {
                // The header is created once and inserted at index 0, above all rows; later calls
                // only rebind it.
                activeView = new ActiveView(Context);
                AddView(activeView, 0, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
            }
            activeView?.SetData(subscription);
        }
    }
}
