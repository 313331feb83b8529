/*
 * Shows a two-option switch for sorting a list by newest or most popular. Both buttons run the
 * same command and pass SortType.NewReview or SortType.PopularReview as its parameter. UpdateData
 * then marks the active side in blue and disables it, leaving the other side grey and enabled. The
 * subclasses only set the button labels, for reviews or for comments.
 */
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.Services;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Widgets.Comments {
	internal abstract class SwitchWigetBase : FrameLayout,
		EvdaLor.Droid.Renderers.NativeCollections.ICellView{
		protected readonly TextButton LeftButton;
		protected readonly TextButton RightButton;

		public SwitchWigetBase(Context context, ICommand showLeftRight) : base(context) {
			LeftButton                 = new TextButton(context);
			RightButton                = new TextButton(context);
			LeftButton.Command         = showLeftRight;
			LeftButton.CommandParameter = SortType.NewReview;
			LeftButton.Typeface        = Themes.Bold;
			LeftButton.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			RightButton.Command         = showLeftRight;
			RightButton.CommandParameter = SortType.PopularReview;
			RightButton.Typeface        = Themes.Bold;
			RightButton.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
		}

		public void PopulateLayout() {
			// Each button takes 45% of the page width and the strip 5% of it as height; for
			// example, a 400-unit page gives 180-unit buttons, leaving room for the 2-pixel
			// centred separator and the side padding.
			var width           = ((double)SubPage.Width * 0.45).ToPixels();
			var height          = ((double)SubPage.Width * 0.05).ToPixels();
			var separatorView = new View(Context);
			separatorView.SetBackgroundColor(Themes.GreyFontColor);
			SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
			// The minimum size keeps the row at full page width and at button height.
			SetMinimumWidth(SubPage.Width.ToPixels());
			SetMinimumHeight(height);
			LeftButton.SetVisualStyle(Color.Transparent, Color.Transparent, Xamarin.Forms.Color.White.MultiplyAlpha(0.33).ToAndroid(), 0);
			RightButton.SetVisualStyle(Color.Transparent, Color.Transparent, Xamarin.Forms.Color.White.MultiplyAlpha(0.33).ToAndroid(), 0);
			AddView(LeftButton, new LayoutParams(width, height) {Gravity = GravityFlags.Left | GravityFlags.CenterVertical});
			AddView(separatorView, new LayoutParams(2, height) { Gravity = GravityFlags.Center});
			AddView(RightButton, new LayoutParams(width, height) {Gravity = GravityFlags.Right | GravityFlags.CenterVertical});
		}

		public void UpdateData(object data) {
			// Accepts a ReviewSwitchViewModel, reading its provider's SortType, or a boxed
			// SortType; any value other than NewReview is shown as popular.
			var sortType = data is ReviewSwitchViewModel switchViewModel ?
				switchViewModel.ReviewProvider.SortType : (SortType)data;
			var isNew = sortType == SortType.NewReview;
			// LeftButton is enabled only while the popular order is shown, and RightButton only
			// while the new order is shown.
			LeftButton.Enabled = !isNew;
			LeftButton.SetTextColor(isNew ? Themes.BlueFontColor : Themes.GreyFontColor);
			RightButton.Enabled = isNew;
			RightButton.SetTextColor(isNew ? Themes.GreyFontColor : Themes.BlueFontColor);
		}
	}

	internal  class ReviewSwitchWiget : SwitchWigetBase {
		public ReviewSwitchWiget(Context context, ICommand showLeftRight) : base(context, showLeftRight) {
			LeftButton.Text = AppResources.NewReviews;
			RightButton.Text = AppResources.PopularReviews;
		}
	}

	internal class CommentSwitchWiget : SwitchWigetBase {
		public CommentSwitchWiget(Context context, ICommand showLeftRight) : base(context, showLeftRight) {
			LeftButton.Text = AppResources.NewComments;
			RightButton.Text = AppResources.PopularComment;
		}
	}
}
