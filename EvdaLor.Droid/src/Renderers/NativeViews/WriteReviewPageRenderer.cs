/*
 * Builds the native Android screen for writing a review: title texts, an avatar beside a
 * Forms-based star rating, a text box, a save button and an optional badge selector, all placed in
 * a FrameLayout from fixed bounds. View model values are copied into the views when the model is
 * assigned and again on matching property changes. Typed text flows back through OnTextChanged,
 * which also enables or disables the save button. The badge selector is replaced with a new
 * instance whenever CurrentBadges changes.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.ViewModels.Main;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Localization;
using EvdaLor.Droid.Widgets.Comments;
using Xamarin.Forms;
using AbsoluteLayoutFlags = Xamarin.Forms.AbsoluteLayoutFlags;
using Rectangle = Xamarin.Forms.Rectangle;
using View = Android.Views.View;
using TextChangedEventArgs = Android.Text.TextChangedEventArgs;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.WriteReviewPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.WriteReviewPageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    class WriteReviewPageRenderer : NativeContentViewRenderer<FrameLayout, WriteReviewViewModel>
    {
        TextView inSeriesNameView;
        TextView itemNameView;

        AvatarWidget avatarView;
        TextButton sendButton;

        EditText editTextView;
        View starsView;

        BadgeSelectorWiget badgeSelector;

        FrameLayout container;

        protected override FrameLayout CreateControl(Context context)
        {
            inSeriesNameView = new TextView(context) { Gravity = GravityFlags.Center, Typeface = Themes.Regular };
            inSeriesNameView.SetTextColor(Themes.DarkFontColor);
            inSeriesNameView.SetTextSize(ComplexUnitType.Dip, Const.Fonts.MediumFontSize);

            itemNameView = new TextView(context) { Gravity = GravityFlags.Center, Typeface = Themes.Bold };
            itemNameView.SetTextColor(Themes.DarkFontColor);
            itemNameView.SetTextSize(ComplexUnitType.Dip, Const.Fonts.LargeFontSize);

            avatarView = new AvatarWidget(context);

            // The rating is a Xamarin.Forms control bound to the view model's Rating and turned
            // into a native view by CreateByFormsView. Its size request uses the same StarsBounds
            // as the native layout params below.
            var ratingView = new EvdaLor.Controls.FormsRatingView
            {
                IsIndicator = false,
                RateOffSource = "ico_stars_large_off.png",
                RateOnSource = "ico_stars_large_on.png",
                WidthRequest = Const.ReviewComment.StarsBounds.Width,
                HeightRequest = Const.ReviewComment.StarsBounds.Height
            };

            ratingView
                .SetBinding<WriteReviewViewModel>(EvdaLor.Controls.FormsRatingView.RatingProperty, vm => vm.Rating);

            starsView = CreateByFormsView(ratingView);

            sendButton = new TextButton(context)
            {
                Typeface = Themes.Bold,
                Gravity = GravityFlags.Center,
                Text = AppResources.ReviewSave
            };
            sendButton.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
            sendButton.SetTextColor(Themes.WhiteFontColor);
            sendButton.SetTextSize(ComplexUnitType.Dip, Const.Fonts.MediumFontSize);
            sendButton.SetPadding(Themes.Spacing / 4, 0, Themes.Spacing / 4, 0);

            editTextView = new EditText(context) { Hint = AppResources.ReviewTextPlaceholder, Typeface = Themes.Regular };
            editTextView.SetBackgroundColor(Themes.WhiteFontColor);
            editTextView.SetHintTextColor(Themes.GreyFontColor);
            editTextView.SetTextColor(Themes.DarkFontColor);
            editTextView.SetPadding(Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4);
            editTextView.SetTextSize(ComplexUnitType.Dip, Const.Fonts.MediumFontSize);
            editTextView.SetMinimumHeight((Const.SubPage.Width * 0.079).ToPixels());
            // The handler is attached before any text is set, so assigning Text in
            // OnViewModelChanged also runs OnTextChanged.
            editTextView.TextChanged += OnTextChanged;
            editTextView.Gravity = GravityFlags.Left | GravityFlags.Top;

            container = new FrameLayout(context);

            // Avatar and stars share one row: avatar on the left, stars on the right, both
            // vertically centred.
            var starContainer = new FrameLayout(context);
            starContainer.AddView(avatarView, new FrameLayout.LayoutParams(Const.ReviewComment.AvatarBounds.Width.ToPixels(), Const.ReviewComment.AvatarBounds.Height.ToPixels(), GravityFlags.Left | GravityFlags.Center));
            starContainer.AddView(starsView, new FrameLayout.LayoutParams(Const.ReviewComment.StarsBounds.Width.ToPixels(), Const.ReviewComment.StarsBounds.Height.ToPixels(), GravityFlags.Right | GravityFlags.Center));

            // Every child is placed with XProportional bounds, so each bound's X must be 0, 0.5 or
            // 1 or GetParams throws; Y, width and height are absolute.
            container.AddView(inSeriesNameView, Const.ReviewComment.InSeriesNameBounds.GetParams(AbsoluteLayoutFlags.XProportional));
            container.AddView(itemNameView, Const.ReviewComment.SingleNameBounds.GetParams(AbsoluteLayoutFlags.XProportional));
            container.AddView(starContainer, Const.ReviewComment.AvatarStarsBounds.GetParams(AbsoluteLayoutFlags.XProportional));
            container.AddView(editTextView, Const.ReviewComment.TextBounds.GetParams(AbsoluteLayoutFlags.XProportional));
            container.AddView(sendButton, Const.ReviewComment.SendBounds.GetParams(AbsoluteLayoutFlags.XProportional));

            var layout = new FrameLayout(context);
            // The content block is itself positioned inside an outer FrameLayout, which is what
            // the renderer returns.
            layout.AddView(container, Const.ReviewComment.ContentBounds.GetParams(AbsoluteLayoutFlags.XProportional));

            return layout;
        }

        protected override void OnViewModelChanged(WriteReviewViewModel oldValue, WriteReviewViewModel newValue)
        {
            // A null view model leaves the current texts, command and badge selector unchanged.
            if (newValue == null)
                return;

            avatarView.SetData(newValue.AvatarUrl, newValue.BadgeUrl);
            inSeriesNameView.Text = newValue.InSeriesName;
            itemNameView.Text = newValue.ItemName;
            editTextView.Text = newValue.FullText;
            sendButton.Command = newValue.SaveCommand;

            // Any earlier selector is removed first; if the new model has no CurrentBadges, no
            // selector is shown afterwards.
            if (badgeSelector != null)
            {
                container.RemoveView(badgeSelector);
            }

            if (newValue.CurrentBadges == null)
                return;

            badgeSelector =
                new BadgeSelectorWiget(Context, newValue.CurrentBadges,
                    Const.ReviewComment.CommentBadgeSize.ToPixels());
            var badgeLayout = Const.ReviewComment.BagesBounds.GetParams(AbsoluteLayoutFlags.XProportional);
            // Only the position from BagesBounds is kept; the size is replaced by WrapContent so
            // the selector measures itself.
            badgeLayout.Width = ViewGroup.LayoutParams.WrapContent;
            badgeLayout.Height = ViewGroup.LayoutParams.WrapContent;
            container.AddView(badgeSelector, badgeLayout);
        }

        protected override void OnViewModelPropertyChanged(WriteReviewViewModel viewModel, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(viewModel.AvatarUrl) || args.PropertyName == nameof(viewModel.BadgeUrl))
            {
                avatarView.SetData(viewModel.AvatarUrl, viewModel.BadgeUrl);
            }

            if (args.PropertyName == nameof(viewModel.InSeriesName))
            {
                inSeriesNameView.Text = viewModel.InSeriesName;
            }

            if (args.PropertyName == nameof(viewModel.ItemName))
            {
                itemNameView.Text = viewModel.ItemName;
            }

            if (args.PropertyName == nameof(viewModel.FullText))
            {
                // Skipping equal text avoids writing back the value OnTextChanged has just pushed,
                // which would raise TextChanged again.
                if (editTextView.Text != viewModel.FullText)
                {
                    editTextView.Text = viewModel.FullText;
                }
            }

            if (args.PropertyName == nameof(viewModel.CurrentBadges))
            {
                // Unlike OnViewModelChanged, a null CurrentBadges returns here before any removal,
                // so the existing selector stays on screen.
                if (viewModel.CurrentBadges == null)
                    return;

                if (badgeSelector != null)
                {
                    container.RemoveView(badgeSelector);
                }

                badgeSelector =
                    new BadgeSelectorWiget(Context, viewModel.CurrentBadges,
                        Const.ReviewComment.CommentBadgeSize.ToPixels());
                var badgeLayout = Const.ReviewComment.BagesBounds.GetParams(AbsoluteLayoutFlags.XProportional);
                badgeLayout.Width = ViewGroup.LayoutParams.WrapContent;
                badgeLayout.Height = ViewGroup.LayoutParams.WrapContent;

                container.AddView(badgeSelector, badgeLayout);
            }
        }

        void OnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            // Each edit is pushed to the view model, and then SaveCommand is queried so the
            // button's Enabled follows CanExecute. Any exception from either step is swallowed.
            try
            {
                ViewModel.FullText = editTextView.Text;
                sendButton.Enabled = ViewModel?.SaveCommand.CanExecute(null) ?? false;
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
