/*
 * Binds one Review to the shared review-and-comment cell layout and adds a star rating through the
 * AddStars override. UpdateData moves the PropertyChanged subscription to the new review and sets
 * the author, stars, text and like state. Dispose removes the last subscription, so only the shown
 * review refreshes the likes view.
 */
using System.ComponentModel;
using System.Windows.Input;
using Android.Content;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;

namespace EvdaLor.Droid.Widgets.Comments {
	internal sealed class ReviewWiget : RewiewCommentBase {
		private readonly RatingView ratingView;
		private Review             review;

		public ReviewWiget(Context context, ICommand profileCommand, ICommand voteForCommand) : base(context, profileCommand, voteForCommand) => ratingView = new RatingView(context);

		/// <summary>
		/// Places the rating view into the layout with the parameters the base class supplies.
		/// </summary>
		protected override bool AddStars(FrameLayout layout, FrameLayout.LayoutParams layoutParams) {
			layout.AddView(ratingView, layoutParams);
			return true;
		}

		public override void UpdateData(object data) {
			if (review != null) {
				review.PropertyChanged -= OnNewsPropertyChanged;
			}
			review                          =  (Review)data;
			review.PropertyChanged          += OnNewsPropertyChanged;
			UserInfoView.Update(review.Author, review.ElapsedTime, review.Badge.Url);
			ratingView.SetRating((int)review.Stars);
			CollapseDescription();
			TextView.Text        = review.Text;
			LikesView.SetState($"  {review.Power}", review.IsLiked ? Themes.BlueFontColor : Themes.DarkFontColor, review.IsLiked ? LikeOn : LikeOff);
			LikesView.CommandParameter = review;
			ReadMoreView.CommandParameter = review;
		}

		protected override void Dispose(bool disposing) {
			if (review != null) {
				review.PropertyChanged -= OnNewsPropertyChanged;
			}
			base.Dispose(disposing);
		}

		private void OnNewsPropertyChanged(object sender, PropertyChangedEventArgs args) {
			if (args.PropertyName == nameof(Review.IsLiked) ||
			    args.PropertyName == nameof(Review.Power)) {
				// Posted to the view's UI thread after 5 ms; it reads the review field when it
				// runs, so a rebind in between shows the newer review.
				PostDelayed(() => LikesView.SetState($"  {review.Power}", review.IsLiked ? Themes.BlueFontColor : Themes.DarkFontColor, 
					review.IsLiked ? LikeOn : LikeOff), 5);
			}

		}
	}
}
