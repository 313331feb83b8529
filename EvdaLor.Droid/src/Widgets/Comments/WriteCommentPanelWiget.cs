/*
 * Builds the panel for writing a comment: a row with the user's avatar and an optional badge
 * selector, a multi-line text box, and a send button bound to SaveCommand, with a gradient drawn
 * above the top edge. SetViewModel stores the view model and fills the avatar. OnAttachedToWindow
 * subscribes to text and view-model changes and OnDetachedFromWindow removes them, so SetViewModel
 * must come before attachment. Typed text flows into FullText, and clearing FullText empties the
 * box.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Widgets.Comments {
	internal sealed class WriteCommentPanelWiget : LinearLayout {
		private readonly EditText         editTextView;
		private readonly TextButton       sendButtonView;
		private readonly FrameLayout      badgesLayout;
		private readonly AvatarWidget avatarView;

		private WriteCommentViewModel       viewModel;
		private GradientDrawable      gradient;
		private BadgeSelectorWiget    bageSelectorView;

		/// <summary>
		/// Static, so it is computed once from SubPage.Width when the class is first used.
		/// </summary>
		private static readonly int    GradientHeight = ((double)SubPage.Width * 0.05).ToPixels();

		public WriteCommentPanelWiget(Context context) : base(context) {
			Orientation = Orientation.Vertical;
			SetBackgroundColor(Themes.DarkBackgroundColor);
			var textLayout = new LinearLayout(context);
			var avatarWidth = ((double)SubPage.Width * 0.15).ToPixels();
			avatarView = new AvatarWidget(context);
			badgesLayout = new FrameLayout(context);
			// Lets the badge selector draw outside the bounds of this row.
			badgesLayout.SetClipChildren(false);

			sendButtonView = new TextButton(context) {
				Typeface = Themes.Bold, Gravity = GravityFlags.Center, Text = AppResources.Send
			};
			sendButtonView.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
			sendButtonView.SetTextColor(Themes.WhiteFontColor);
			sendButtonView.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			sendButtonView.SetPadding(Themes.Spacing / 4, 0, Themes.Spacing / 4, 0);
			editTextView                     =  new MyEditText(context) {Hint = AppResources.CommentPlaceholder, Typeface = Themes.Regular, AutohideByXamarinForms = false};
			editTextView.SetBackgroundColor(Themes.ReviewBackColor);
			editTextView.SetHintTextColor(Themes.GreyFontColor);
			editTextView.SetTextColor(Themes.DarkFontColor);
			editTextView.SetPadding(Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4);
			editTextView.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			editTextView.SetMinimumHeight(((double)SubPage.Width * 0.079).ToPixels());
			editTextView.SetMaxLines(5);
			badgesLayout.AddView(avatarView, new FrameLayout.LayoutParams(avatarWidth, avatarWidth, GravityFlags.Left));
			// Zero width with weight 1 gives the text box all the width left over by the send
			// button, which is sized to its content.
			textLayout.AddView(editTextView, new LayoutParams(0, LayoutParams.WrapContent) {Weight = 1});
			textLayout.AddView(sendButtonView, new LayoutParams(LayoutParams.WrapContent, ((double)SubPage.Width * 0.079).ToPixels()) {Weight = 0});
			SetPadding(Themes.Spacing / 2, Themes.Spacing / 2, Themes.Spacing / 2, Themes.Spacing / 2);
			AddView(badgesLayout, new LayoutParams(LayoutParams.MatchParent, avatarWidth));
			AddView(Themes.GetSpaceView(context, Themes.Spacing / 2, false));
			AddView(textLayout);
		}

		protected override void OnDraw(Canvas canvas) {
			base.OnDraw(canvas);
			// The gradient fills a band GradientHeight tall just above the panel's top edge,
			// fading downward from transparent; it shows only where the parent does not clip this
			// view to its bounds.
			gradient.Bounds = new Rect(0, -GradientHeight, canvas.Width, 0);
			gradient.Draw(canvas);
		}

		public void SetViewModel(WriteCommentViewModel vm) {
			avatarView.SetData(vm.AvatarUrl, vm.BadgeUrl);
			sendButtonView.Command = vm.SaveCommand;
			viewModel = vm;
			AddBadgeSelector(vm);
		}

		protected override void OnAttachedToWindow() {
			base.OnAttachedToWindow();
			// The gradient exists only while the panel is attached: it is made here and disposed
			// on detach, and OnDraw relies on it.
			gradient = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[] {(int)Color.Transparent, (int)Themes.GradientLightColor});
			Subscribe(viewModel);
		}

		protected override void OnDetachedFromWindow() {
			base.OnDetachedFromWindow();
			gradient.Dispose();
			Subscribe(null);
		}

		private void OnTextChanged(object sender, TextChangedEventArgs args) {
			// FullText is written before CanExecute is called, so the send button's state reflects
			// the new text.
			viewModel.FullText = editTextView.Text;
			sendButtonView.Enabled = viewModel?.SaveCommand.CanExecute(null) ?? false;
		}
		private void Subscribe(INotifyPropertyChanged vm) {
			// Unsubscribes using the stored viewModel field, which is also the one subscribed on
			// attach, so each attach and detach pair balances.
			if (viewModel != null) {
				editTextView.TextChanged       -= OnTextChanged;
				viewModel.PropertyChanged -= OnPropertyChanged;
			}
			if (vm != null) {
				editTextView.TextChanged += OnTextChanged;
				vm.PropertyChanged += OnPropertyChanged;
			}
		}

		private void AddBadgeSelector(IBadgeCollectionOwner vm) {
			// With no badges yet, no selector is added; OnPropertyChanged adds one later when
			// CurrentBadges changes and no selector exists.
			if (vm.CurrentBadges == null) return;
			bageSelectorView = new BadgeSelectorWiget(Context,vm.CurrentBadges, ReviewComment.CommentBadgeSize.ToPixels());
			badgesLayout.AddView(bageSelectorView, new FrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Right | GravityFlags.CenterVertical));
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs args) {
			var vm = (WriteCommentViewModel)sender;
			if (args.PropertyName == nameof(WriteCommentViewModel.AvatarUrl) ||
			    args.PropertyName == nameof(WriteCommentViewModel.BadgeUrl)) {
				avatarView.SetData(vm.AvatarUrl, vm.BadgeUrl);
			}
			if (args.PropertyName == nameof(vm.CurrentBadges) && bageSelectorView == null) {
				AddBadgeSelector(vm);
			}
			if (args.PropertyName == nameof(WriteCommentViewModel.FullText) && string.IsNullOrEmpty(viewModel.FullText)) {
				// Clearing the box raises TextChanged, which writes the empty text back to
				// FullText and updates the send button.
				editTextView.Text = string.Empty;
			}
		}
	}
}
