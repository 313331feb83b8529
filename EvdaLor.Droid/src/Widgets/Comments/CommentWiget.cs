/*
 * Binds one Comment to the shared review-and-comment cell layout. UpdateData moves the
 * PropertyChanged subscription from the previous comment to the new one, so only the shown comment
 * updates the like counter. Dispose removes the last subscription.
 */
using System.ComponentModel;
using System.Windows.Input;
using Android.Content;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;

namespace EvdaLor.Droid.Widgets.Comments {
	internal sealed class CommentWiget : RewiewCommentBase {
		private Comment comment;

		public CommentWiget(Context context, ICommand profileCommand, ICommand voteForCommand) : base(context, profileCommand, voteForCommand) {
		}

		public override void UpdateData(object data) {
			if (comment != null) {
				comment.PropertyChanged -= OnNewsPropertyChanged;
			}
			comment          =  (Comment)data;
			comment.PropertyChanged += OnNewsPropertyChanged;
			UserInfoView.Update(comment.Author, comment.ElapsedTime, comment.Badge.Url);
			CollapseDescription();
			TextView.Text        = comment.Text;
			LikesView.SetState($"  {comment.Power}", comment.IsLiked ? Themes.BlueFontColor : Themes.DarkFontColor, comment.IsLiked ? LikeOn : LikeOff);
			LikesView.CommandParameter = comment;
			ReadMoreView.CommandParameter = comment;
		}

		protected override void Dispose(bool disposing) {
			if (comment != null) {
				comment.PropertyChanged -= OnNewsPropertyChanged;
			}
			base.Dispose(disposing);
		}

		private void OnNewsPropertyChanged(object sender, PropertyChangedEventArgs args) {
			// nameof yields only the member name, so these Review names match the Comment's
			// IsLiked and Power properties.
			if (args.PropertyName == nameof(Review.IsLiked) ||
			    args.PropertyName == nameof(Review.Power)) {
				// The refresh is posted to the view's UI thread after 5 ms and reads the comment
				// field when it runs.
				PostDelayed(() => LikesView.SetState($"  {comment.Power}", comment.IsLiked ? Themes.BlueFontColor : Themes.DarkFontColor, 
					comment.IsLiked ? LikeOn : LikeOff), 5);
			}

		}
	}
}
