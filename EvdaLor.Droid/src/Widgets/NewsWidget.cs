/*
 * Builds a news feed cell with a title, elapsed time, an optional cover image, a description of up
 * to four lines, and a footer with like and comment counters and a read-more button. The
 * constructor only creates and styles the child views. PopulateLayout adds them to this vertical
 * layout. UpdateData binds a News item and subscribes to its PropertyChanged, so later like or
 * comment changes refresh the footer counters. The image, description and read-more button all run
 * the show-details command with the bound item, while likes runs the like command; icon bitmaps
 * are decoded once in the static constructor and shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Mvvm;
using FFImageLoading.Extensions;
using Orientation = Android.Widget.Orientation;

namespace EvdaLor.Droid.Widgets
{
	internal class NewsWidget : LinearLayout, ICellView
	{
		/// <summary>
		/// Set once at construction; it decides whether PopulateLayout adds the image view and
		/// whether UpdateData binds a cover image.
		/// </summary>
		private readonly bool hasImage;
		#region Static
		
		private static readonly Bitmap LikeOn;
		private static readonly Bitmap LikeOff;
		private static readonly Bitmap CommentOn;
		private static readonly Bitmap CommentOff;
		
		/// <summary>
		/// Runs once before the type is first used, so every cell shares four icons decoded from
		/// resources and scaled to ZiggiHeight in pixels.
		/// </summary>
		static NewsWidget()
		{
			var imageHeight = NewsLayout.ZiggiHeight.ToPixels();
			// The float copy keeps the width math fractional until truncation. A 60x40 source at
			// height 30 gets width (int)(30f*60/40) = 45, which keeps the aspect ratio.
			float imageHeightF = imageHeight;
			
			// The using block disposes each full-size decode once its scaled copy exists; only the
			// scaled bitmaps are kept.
			using (var rawLikeOn = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.like_on))
			{
				LikeOn = Bitmap.CreateScaledBitmap(rawLikeOn, (int)(imageHeightF * rawLikeOn.Width / rawLikeOn.Height), imageHeight, true);
			}

			using (var rawLikeOff = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.like_off))
			{
				LikeOff = Bitmap.CreateScaledBitmap(rawLikeOff, (int)(imageHeightF * rawLikeOff.Width / rawLikeOff.Height), imageHeight, true);
			}

			using (var rawCommentOn = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.comment_on))
			{
				CommentOn = Bitmap.CreateScaledBitmap(rawCommentOn, (int)(imageHeightF * rawCommentOn.Width / rawCommentOn.Height), imageHeight, true);
			}

			using (var rawCommentOff = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.comment_off))
			{
				CommentOff = Bitmap.CreateScaledBitmap(rawCommentOff, (int)(imageHeightF * rawCommentOff.Width / rawCommentOff.Height), imageHeight, true);
			}
		}
		private readonly TextView title, elapsed;
		private readonly TextButton description;
		private readonly ImageWidget image;
		private readonly FrameLayout footer;
		private readonly ImageWithTextButton likes, comments;
		private readonly WithArrowButton readMore;
		private readonly int footerHeight;

		#endregion

		public NewsWidget(Context context, ICommand showDetailsCommand, ICommand likeCommand, bool hasImage)
			: base(context)
		{
			var panelWidth = RootPage.PanelWidth.ToPixels() - (Themes.Spacing * 2);
			var imageHeight = (int) (panelWidth * 0.77);

			this.hasImage = hasImage;

			footerHeight = NewsLayout.NewsFooterHeight.ToPixels();
			this.title = new TextView(context)
			{
				Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
				Typeface = Themes.Bold
			};

			this.title.SetTextColor(Themes.DarkFontColor);
			this.title.SetTextSize(ComplexUnitType.Dip, Fonts.ExtraLargeFontSize);

			this.elapsed = new TextView(context)
			{
				Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
				Typeface = Themes.Bold
			};
			this.elapsed.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
			this.elapsed.SetTextColor(Themes.GreyFontColor);

			this.image = new ImageWidget(context, 0, 0, true)
			{
				Command = showDetailsCommand
			};

			this.description = new TextButton(context)
			{
				Gravity = GravityFlags.FillHorizontal,
				Typeface = Themes.Regular,
				Ellipsize = TextUtils.TruncateAt.End,
				Command = showDetailsCommand,
			};
			// Long descriptions stop at four lines, and the cut is shown as a trailing ellipsis.
			this.description.SetMaxLines(4);
			this.description.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
			this.description.SetTextColor(Themes.DarkFontColor);
			this.description.SetVisualStyle(Color.Transparent, Themes.FadeBlueColor);

			this.footer = new FrameLayout(context);
			this.footer.SetPadding(0, 0, 0, 0);
			
			this.likes = new ImageWithTextButton(context)
			{
				Typeface = Themes.Bold,
				Command = likeCommand
			};
			this.likes.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
			this.likes.SetMinHeight(footerHeight);

			// The comments counter has no command and is disabled, so it only displays the count.
			this.comments = new ImageWithTextButton(context)
			{
				Typeface = Themes.Bold,
				Enabled = false
			};
			this.comments.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
			this.comments.SetMinHeight(footerHeight);

			this.readMore = new WithArrowButton(context)
			{
				Command = showDetailsCommand
			};
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			var widthSize = widthMeasureSpec.GetSizeFromMeasureSpec();

			// Subtracts the left and right padding set in PopulateLayout: a 400px width spec with
			// Spacing 10 gives a 380px footer.
			var panelWidth = widthSize - (Themes.Spacing * 2);

			// Assigned before base.OnMeasure, so the footer is measured at this width in the same
			// pass.
			this.footer.LayoutParameters = new LayoutParams(panelWidth, footerHeight);

			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
		}

		public void PopulateLayout()
		{
			this.Orientation = Orientation.Vertical;
			// Phones get a flat background color; other devices get a bordered drawable with a 1dp
			// edge.
			if (App.DeviceInfo.IsPhone)
				this.SetBackgroundColor(Themes.ReviewBackColor);
			else
				this.SetBackgroundDrawable(UIExtensions.GetBordeDrawable(
					Themes.AccordionHeaderColor, 
					Themes.ReviewBackColor,
					1.DpToPixels()));
			
			this.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

			this.AddView(title);
			this.AddView(elapsed);

			if (hasImage)
			{
				// The image size comes from the configured panel width, not from the measured
				// width. A 380px panel gives a 380x292 image, because 380*0.77 = 292.6 truncates
				// to 292.
				var panelWidth = RootPage.PanelWidth.ToPixels() - (Themes.Spacing * 2);
				var imageHeight = (int)(panelWidth * 0.77);

				this.AddView(Themes.GetSpaceView(base.Context, Themes.Spacing));
				this.AddView(image, new LinearLayout.LayoutParams(panelWidth, imageHeight));
			}

			this.AddView(Themes.GetSpaceView(base.Context, Themes.Spacing));
			this.AddView(description);
			this.AddView(Themes.GetSpaceView(base.Context, Themes.Spacing));

			// Likes and comments sit side by side in a row pinned to the left and centered
			// vertically in the footer. readMore is added to the same FrameLayout after that row,
			// so it draws on top wherever the two overlap.
			var footerLayout = new LinearLayout(base.Context)
			{
				Orientation = Orientation.Horizontal
			};
			footerLayout.AddView(likes);
			footerLayout.AddView(Themes.GetSpaceView(base.Context, Themes.Spacing, true));
			footerLayout.AddView(comments);
			this.footer.AddView(footerLayout, new FrameLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent)
			{
				Gravity = GravityFlags.Left | GravityFlags.CenterVertical
			});
			this.footer.AddView(readMore);
			this.AddView(footer);
		}

		private News currentNews;
		/// <summary>
		/// Cells are reused, so the handler is first removed from the previous item; otherwise that
		/// item's changes would keep rewriting this cell.
		/// </summary>
		public void UpdateData(object data)
		{
			if (currentNews != null)
			{
				this.currentNews.PropertyChanged -= this.OnNewsPropertyChanged;
			}

			// data must be a News: any other type throws on the cast, and null throws when
			// subscribing.
			this.currentNews = (News) data;
			this.currentNews.PropertyChanged += this.OnNewsPropertyChanged;
			
			this.title.Text = this.currentNews.Title;
			this.elapsed.Text = ElapsedTime.Convert(this.currentNews.ElapsedTime);
			if (hasImage)
			{
				this.image.Image = this.currentNews.CoverImage;
				this.image.CommandParameter = data;
			}
          	this.description.Text = this.currentNews.Text;
			this.description.CommandParameter = data;

			// The two leading spaces pad the count away from the icon.
			this.comments.SetState(
				$"  {this.currentNews.CommentsCount}", 
				Themes.DarkFontColor,
				CommentOff);

			this.likes.SetState(
				$"  {this.currentNews.LikeCount}",
				this.currentNews.IsLiked ? Themes.BlueFontColor : Themes.DarkFontColor,
				this.currentNews.IsLiked ? LikeOn : LikeOff);
			// likes gets the typed item while the other commands get data; both refer to the same
			// object.
			this.likes.CommandParameter = currentNews;


			this.readMore.CommandParameter = data;
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
		}

		protected override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
		}

		/// <summary>
		/// Unsubscribes on every dispose, whatever the value of disposing, so the News item no
		/// longer holds this view through its event.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (currentNews != null)
			{
				this.currentNews.PropertyChanged -= this.OnNewsPropertyChanged;
				currentNews = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the like and comment counters refresh live; title, text and image change only
		/// through UpdateData.
		/// </summary>
		private void OnNewsPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == "IsLiked" || args.PropertyName == "LikeCount")
			{
				// PostDelayed queues the update on the view's UI-thread handler after 5 ms, so a
				// change raised on another thread still touches views on the UI thread. The lambda
				// reads currentNews when it runs, so it shows whichever item is bound at that
				// moment.
				base.PostDelayed(() => this.likes.SetState(
					$"  {this.currentNews.LikeCount}", 
					this.currentNews.IsLiked ? Themes.BlueFontColor : Themes.DarkFontColor,
					this.currentNews.IsLiked ? LikeOn : LikeOff), 5);
			}
			else if(args.PropertyName == "CommentsCount")
			{
				base.PostDelayed(() => this.comments.SetState(
					$"  {this.currentNews.CommentsCount}", 
					Themes.DarkFontColor,
					CommentOff), 5);
			}
		}

	}
}
