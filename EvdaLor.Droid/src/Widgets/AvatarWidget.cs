/*
 * Shows a circular avatar image with a small badge image over its upper right, both loaded by URL
 * through FFImageLoading. SetData forwards to SetAvatar and SetBadge. Each of those remembers the
 * last URL it was given and skips the reload when the same URL comes again, so a repeated bind of
 * an unchanged cell does no work. OnLayout places both children by hand: the avatar in a centered
 * square, and the badge in a box cut from that square's upper right.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Mvvm;
using Java.Lang;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using FFImageLoading.Work;
using Math = System.Math;

namespace EvdaLor.Droid.Widgets
{
    internal class AvatarWidget : Android.Views.ViewGroup
    {
		private readonly MyImageViewAsync avatar, badge;
        public AvatarWidget(Android.Content.Context context) : base(context)
        {
			this.avatar = new MyImageViewAsync(context);
			this.badge = new MyImageViewAsync(context);
			this.AddView(this.avatar);
			this.AddView(this.badge);
			// Children are not clipped to their bounds before drawing, so anything a child draws
			// past its own box stays visible.
			this.SetClipChildren(false);
        }

		public void SetData(string avatarUrl, string badgeUrl, bool priority = false, double? borderThickness = null, Color? borderColor = null)
		{
			this.SetAvatar(avatarUrl, borderThickness, borderColor);
			this.SetBadge(badgeUrl);
		}

		private string lastAvatar;
		private string lastBadge;
		private void SetAvatar(string avatarUrl, double? borderThickness, Color? borderColor, bool priority = false)
		{
			// The comparison is by string value. An equal URL returns before anything changes,
			// including any new border thickness or color passed with it.
			if (lastAvatar == avatarUrl)
				return;

			lastAvatar = avatarUrl;
			
			var p= priority ? LoadingPriority.Highest : LoadingPriority.Normal;
			// The priority flag picks both the loader priority and the third LoadImage argument:
			// Highest with -1 when set, Normal with 50 when not.
			int saveTo = priority ? -1 : 50;

			if (string.IsNullOrWhiteSpace(avatarUrl))
			{
				this.avatar.SetImageResource(Resource.Drawable.default_avatar_small);
			}
			else
			{
				// Clears the previous bitmap first, so a reused view does not keep showing the old
				// avatar while the new one loads.
				this.avatar.SetImageBitmap(null);
				// The bordered circle is used only when both thickness and color are given; if
				// either is missing, the plain CircleTransformation is used. The color becomes a
				// hex ARGB string: opaque blue 0xFF0000FF gives "#ff0000ff".
				if (borderThickness != null && borderColor != null)
				{
					FFImageLoadingExtensions.LoadImage(avatarUrl, false, saveTo)
						.ErrorPlaceholder(General.DefaultAvatarSmall, ImageSource.CompiledResource)
						.LoadingPlaceholder(General.DefaultAvatarSmall, ImageSource.CompiledResource)
						.DownSample(base.Width, 0)
						.Transform(new CircleTransformation(borderThickness.Value, "#" + Integer.ToHexString((int)borderColor.Value)))
						.WithPriority(p)
						.TransformPlaceholders(true)
						.BeginLoadInto(this.avatar);
				}
				else
				{
					FFImageLoadingExtensions.LoadImage(avatarUrl, false, saveTo)
						.ErrorPlaceholder(General.DefaultAvatarSmall, ImageSource.CompiledResource)
						.LoadingPlaceholder(General.DefaultAvatarSmall, ImageSource.CompiledResource)
						.DownSample(base.Width, 0)
						.Transform(new CircleTransformation())
						.WithPriority(p)
						.TransformPlaceholders(true)
						.BeginLoadInto(this.avatar);
				}
			}
		}

		private void SetBadge(string badgeUrl, bool priority = false)
		{
			if (lastBadge == badgeUrl)
				return;
			lastBadge = badgeUrl;
			var p = priority ? LoadingPriority.High : LoadingPriority.Normal;
			// A blank URL, or the URL of UserBadge.Empty, hides the badge instead of loading
			// anything.
			if (string.IsNullOrWhiteSpace(badgeUrl) || badgeUrl == UserBadge.Empty.Url)
				this.badge.Visibility = ViewStates.Invisible;
			else
			{
				this.badge.Visibility = ViewStates.Visible;
				FFImageLoadingExtensions.LoadImage(badgeUrl, true, 250)
					.FadeAnimation(false)
					.WithPriority(p)
					.BeginLoadInto(this.badge);
			}
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			// Positions are recomputed only when the bounds changed; unchanged bounds keep the
			// last child positions.
			if (!changed)
				return;

			float w = r - l,
				h = b - t;

			// The avatar is the largest square that fits, centered. For a 200x100 view: s=100,
			// al=50, at=0, so the avatar spans (50,0)-(150,100) and the badge spans
			// (112,0)-(150,38).
			var s = Math.Min(w, h);
			var al = (int) ((w - s)/2);
			var at = (int) ((h - s) / 2);

			int size = (int)s;

			this.avatar.Layout(al, at, al + size, at + size);
			// The badge covers the right 38% of the square horizontally and runs from the view's
			// top edge down to 38% of the way into the square.
			this.badge.Layout(al + (int)(s * 0.62), 0, al + size, at + (int)(s * 0.38));
		}
    }
}
