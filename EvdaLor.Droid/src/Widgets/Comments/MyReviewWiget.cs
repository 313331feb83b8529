/*
 * Builds two cells for the user's own review. MyReviewWiget creates its avatar, rating,
 * description and edit button in the constructor, PopulateLayout arranges them with sizes taken as
 * fractions of SubPage.Width, and UpdateData fills them from a review, so PopulateLayout must run
 * before the cell is shown. WriteMyReviewWiget is a full-width button that runs the write command.
 */
using System.Windows.Input;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Widgets.Comments {
	internal class MyReviewWiget : LinearLayout,EvdaLor.Droid.Renderers.NativeCollections.ICellView {
		/// <summary>
		/// Child views are created once and reused; UpdateData only changes their content.
		/// </summary>
		private readonly AvatarWidget      avatarView;
		private readonly RatingView    ratingView;
		private readonly TextView      descriptionView;
		private readonly TextButton editButtonView;

		public MyReviewWiget(Context context, ICommand editCommand) : base(context) {
			avatarView = new AvatarWidget(context);
			ratingView                      = new RatingView(context);
			descriptionView =
				new TextView(context)
				{
					Gravity = GravityFlags.FillHorizontal, Typeface = Themes.Regular,
					Ellipsize = TextUtils.TruncateAt.End
				};
			// Long review text is cut to three lines with an ellipsis at the end.
			descriptionView.SetMaxLines(3);
			descriptionView.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			descriptionView.SetTextColor(Themes.DarkFontColor);
			editButtonView = new TextButton(context)
			{
				Command = editCommand,
				Text = AppResources.ReviewEdit,
				Typeface = Themes.Bold, 
			};
			editButtonView.SetTextColor(Themes.WhiteFontColor);
			editButtonView.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			editButtonView.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
		}

		/// <summary>
		/// Call once per instance: a second call would add child views that already have a parent,
		/// which Android rejects.
		/// </summary>
		public void PopulateLayout() {
			SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
			LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
			Orientation             = Orientation.Vertical;
			SetBackgroundColor(Themes.ReviewBackColor);
			var avatarWidth = ((double)SubPage.Width * 0.15).ToPixels();
			var starWidth   = ((double)SubPage.Width * 0.25).ToPixels();
			var starHeight  = ((double)SubPage.Width * 0.05).ToPixels();
			// The heading gets the width left after the avatar, the stars and four spacings; for
			// example, with a page 400 units wide, 2 pixels per unit and a spacing of 10 pixels,
			// this gives 800 - 120 - 200 - 40 = 440 pixels.
			int textWidth   = ((int)SubPage.Width.ToPixels()) - avatarWidth - starWidth - 4 * Themes.Spacing;
			var buttonWidth   = ((double)SubPage.Width * 0.5).ToPixels() - Themes.Spacing;
			var messageContainer = new FrameLayout(Context) {  };
			var buttonSection = new FrameLayout(Context);
			var textView = new TextView(Context) {Typeface = Themes.Bold, Gravity = GravityFlags.Left | GravityFlags.CenterVertical, Text = AppResources.ReviewMessage};
			textView.SetTextColor(Themes.DarkFontColor);
			textView.SetTextSize(ComplexUnitType.Sp, Fonts.ExtraLargeFontSize);
			messageContainer.AddView(avatarView, new FrameLayout.LayoutParams(avatarWidth, avatarWidth, GravityFlags.Left));
			messageContainer.AddView(ratingView, new FrameLayout.LayoutParams(starWidth, starHeight, GravityFlags.Right | GravityFlags.CenterVertical));
			// FrameLayout stacks its children, so a left margin of avatar width plus one spacing
			// starts the heading right of the avatar. An avatar-high box centres the heading
			// vertically on the avatar.
			messageContainer.AddView(textView, new FrameLayout.LayoutParams(textWidth, avatarWidth, GravityFlags.Left | GravityFlags.CenterVertical) { LeftMargin = avatarWidth + Themes.Spacing });
			descriptionView.SetPadding(0, Themes.Spacing,0, Themes.Spacing);
			buttonSection.AddView(editButtonView, new FrameLayout.LayoutParams(buttonWidth, Themes.NormalButtonHeight, GravityFlags.Right));
			AddView(messageContainer);
			AddView(descriptionView);
			AddView(buttonSection);
		}

		public void UpdateData(object data) {
			// Accepts a MyReviewViewModel, whose MyReview is shown, or a Review itself; any other
			// type fails the cast with InvalidCastException.
			var review = data is MyReviewViewModel viewModel ?
				viewModel.MyReview : (DataModel.Review)data;
			descriptionView.Text = review.Text;
			ratingView.SetRating((int)review.Stars);
			avatarView.SetData(review.Author.SmallAvatarUrl, review.Badge.Url);
		}
	}

	internal sealed class WriteMyReviewWiget : FrameLayout {
		public WriteMyReviewWiget(Context context, ICommand writeCommand) : base(context){
			SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
			var button = new TextButton(context)
			{
				Command = writeCommand,
				Text = AppResources.WriteReview,
				Typeface = Themes.Bold,
				Gravity = GravityFlags.Center,
			};
			button.SetTextColor(Themes.WhiteFontColor);
			button.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			button.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
			LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
			AddView(button, LayoutParams.MatchParent, Themes.NormalButtonHeight);
		}
	}
}
