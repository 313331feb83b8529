/*
 * Shows a recommender's avatar with their nickname and a star rating stacked to its right. The
 * children start with 1 by 1 placeholder sizes. SetSize gives them real dimensions from a total
 * width and height, and SetRating fills them from a SingleWidget.
 */
namespace EvdaLor.Droid.Widgets.RatingViews
{
    using System;
    using Android.Content;
    using Android.Graphics;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using EvdaLor.Controls;
    using EvdaLor.Droid.Controls;
    using EvdaLor.ViewModels.Widgets;
    using Math = System.Math;

    using FFImageLoading.Extensions;

    internal sealed class RecRatingView : FrameLayout
    {
        /// <summary>
        /// The star bitmaps are decoded once from the app resources and shared by every instance's
        /// RatingView.
        /// </summary>
        private static readonly Bitmap StarsOnBitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.star_rect);
        private static readonly Bitmap StarsOffBitmap = BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.star_empty_rect);

        private readonly RatingView stars;
        private readonly NoPaddingTextView nickname;
        private readonly AvatarWidget avatar;
        
        public RecRatingView(Context context) : base(context)
        {
            avatar = new AvatarWidget(context);
            stars = new RatingView(context, StarsOffBitmap, StarsOnBitmap);
            nickname = new NoPaddingTextView(context) { Typeface = Themes.Bold, Gravity = GravityFlags.Top | GravityFlags.Left };
            nickname.SetTextColor(Themes.DarkFontColor);
            AddView(stars, new LayoutParams(1, 1) { Gravity = GravityFlags.Bottom | GravityFlags.Left });
            AddView(avatar, new LayoutParams(1, 1) { Gravity = GravityFlags.Left });
            AddView(nickname, new LayoutParams(1, 1) { Gravity = GravityFlags.Top | GravityFlags.Left });
        }

        public void SetSize(int width, int height)
        {
            // The nickname text is half the height, converted from pixels to dip.
            nickname.SetTextSize(ComplexUnitType.Dip, (float)(FFImageLoading.Extensions.UnitsExtensions.PixelsToDp(height) / 2));
	        // The avatar is a square of the given height, and the stars and nickname begin half a
	        // theme spacing after it. For example, height 40 with a spacing of 10 puts them at 45
	        // px and leaves them the width minus 45.
	        int avatarWidth = height + Themes.Spacing / 2;
	        avatar.LayoutParameters.Width = height;
            avatar.LayoutParameters.Height = height;
	        nickname.LayoutParameters.Width = width - avatarWidth;
	        stars.LayoutParameters.Width = width - avatarWidth;
            ((LayoutParams)stars.LayoutParameters).LeftMargin = avatarWidth;
            ((LayoutParams)nickname.LayoutParameters).LeftMargin = avatarWidth;

            avatar.LayoutParameters.Height = height;
            nickname.LayoutParameters.Height = (int)(height * 0.45); // line aspect ratio differs from given image
            stars.LayoutParameters.Height = (int)(height * 0.45);
        }

        public void SetRating(SingleWidget widget)
        {
            // Stars are drawn out of 5, using the count as given.
            stars.SetRating(widget.RecommenderStars, 5);
            nickname.Text = widget.RecommenderNick;
            avatar.SetData(widget.RecommenderAvatar, null);
        }
    }
}
