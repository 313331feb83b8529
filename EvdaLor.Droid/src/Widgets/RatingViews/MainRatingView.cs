/*
 * Draws a rating block: a large rating number on the left and, to its right, a star row above a
 * vote count, with an optional circle behind the number. NoPaddingTextView supplies the text views
 * and draws them without font padding, shifted so the glyphs sit at the top. MainRatingView adds
 * its children with 1 by 1 placeholder sizes, so SetSize must run before they show properly, and
 * AddCircle must come before SetSize for the circle layout to apply. SetRating formats the values
 * through shared converters and posts the update to the view's queue.
 */
namespace EvdaLor.Droid.Widgets.RatingViews
{
    using System;
    using System.Globalization;
    using Android.Content;
    using Android.Util;
    using Android.Views;
    using Android.Widget;

    using EvdaLor.Controls;
    using EvdaLor.DataModel;
    using EvdaLor.Droid.Controls;
    using EvdaLor.Converters;

    using FFImageLoading.Extensions;

    using FrameLayout = Android.Widget.FrameLayout;
    using TextView = Android.Widget.TextView;

    public sealed class NoPaddingTextView : TextView
    {
        public NoPaddingTextView(Context context) : base(context)
        {
            SetIncludeFontPadding(false);
            Gravity = GravityFlags.Top;
        }

        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            // There is nothing to draw until the text has been laid out.
            if (Layout == null)
                return;
            Paint.Color = new Android.Graphics.Color(CurrentTextColor);
            Paint.DrawableState = GetDrawableState();
            // Save and Restore keep the translation from affecting later drawing on the same
            // canvas.
            canvas.Save();
            // When LineHeight exceeds TextSize this is negative and the text moves up by half the
            // gap, e.g. TextSize 40 and LineHeight 48 give a shift of -4.
            var textHeight = TextSize - LineHeight;
            canvas.Translate(0, textHeight / 2);
            Layout.Draw(canvas);
            canvas.Restore();
        }
    }

    internal class MainRatingView : FrameLayout
    {
        /// <summary>
        /// The converters are shared by all instances and are used only in SetRating.
        /// </summary>
        private static readonly VoteCounter VotesConverter = new VoteCounter();
        private static readonly RatingRoundConverter RatingConverter = new RatingRoundConverter();

        private readonly RatingView stars;
        private readonly TextView rating;
        private readonly TextView votes;

        private ShapeView circle;
        
        public MainRatingView(Context context) : base(context)
        {
            stars = new RatingView(context);
            votes = new NoPaddingTextView(context) { Typeface = Themes.Light, Gravity = GravityFlags.Top | GravityFlags.Left };
            rating = new NoPaddingTextView(context) { Typeface = Themes.Bold, Gravity = GravityFlags.Top | GravityFlags.Left };
            
            AddView(votes, new LayoutParams(1, 1, GravityFlags.Left | GravityFlags.Bottom));
            AddView(rating, new LayoutParams(1, 1, GravityFlags.Left));
            AddView(stars, new LayoutParams(1, 1, GravityFlags.Top | GravityFlags.Left));
            // Lets the rating text, which SetSize scales and moves up, draw past this view's
            // bounds.
            SetClipChildren(false);
        }

        public void SetTextColor(Android.Graphics.Color color)
        {
            rating.SetTextColor(color);
            votes.SetTextColor(color);
        }

        public void SetTextColor(Android.Graphics.Color ratingColor, Android.Graphics.Color votesColor)
        {
            rating.SetTextColor(ratingColor);
            votes.SetTextColor(votesColor);
        }

        public void AddCircle()
        {
            circle = ShapeView.CreateCircle(Context, Const.Themes.WhiteFontColor);
            // Index 0 puts the circle behind the other children. Its size comes from the current
            // Height, which is 0 before layout; SetSize later resizes it to the given height.
            AddView(circle, 0, new FrameLayout.LayoutParams(Height, Height, GravityFlags.Left));
        }
        
        public void SetSize(int width, int height, double ratingCoeff = 1)
        {
            const float ScaleRatio = 1.1587301f;    // 73 / 63, - соотношение ширины цифры 3 в рейтинге и лайофтав
            rating.ScaleX = ScaleRatio;
            rating.ScaleY = ScaleRatio;
            rating.PivotX = 0;
            // Moves the number up in proportion to the height, e.g. about -4.9 px at height 60.
            rating.TranslationY = -.08235294f * height;

            // The votes text is half the height and the rating text is the full height times
            // ratingCoeff, both converted from pixels to dip.
            votes.SetTextSize(ComplexUnitType.Dip, (float)(FFImageLoading.Extensions.UnitsExtensions.PixelsToDp(height) / 2));
            rating.SetTextSize(ComplexUnitType.Dip, (float)FFImageLoading.Extensions.UnitsExtensions.PixelsToDp(height * ratingCoeff));

            // Left column for the number: a width of 361 gives 118 px, or 138 px when a circle
            // exists. Stars and votes take the remaining 243 or 223 px and start at that margin.
            int width2 = (int)(width * 118d / 361d);
            if (circle != null)
            {
                circle.LayoutParameters.Width = height;
                circle.LayoutParameters.Height = height;
                ((FrameLayout.LayoutParams)rating.LayoutParameters).LeftMargin = (int)(height * (1 - ratingCoeff) / 4);
                width2 = (int)(width * 138d / 361d);
            }

            rating.LayoutParameters.Width = width2;
            stars.LayoutParameters.Width = width - width2;
            votes.LayoutParameters.Width = width - width2;
            ((FrameLayout.LayoutParams)votes.LayoutParameters).LeftMargin = width2;
            ((FrameLayout.LayoutParams)stars.LayoutParameters).LeftMargin = width2;
            ((FrameLayout.LayoutParams) rating.LayoutParameters).TopMargin = (int)(height * (1 - ratingCoeff) / 2);

            rating.LayoutParameters.Height = height;
            stars.LayoutParameters.Height = (int)(height * 0.45); // line aspect ratio differs from given image
            votes.LayoutParameters.Height = (int)(height * 0.45);
        }

        public void SetRating(RatingData newRating)
        {              
            // Posting defers the update to the UI thread's queue, so SetRating can be called from
            // another thread.
            Post(() =>
                {
                    // Math.Round uses banker's rounding, so 3.5 shows 4 stars but 2.5 shows 2.
                    stars.SetRating((int) Math.Round(newRating.Rating), 5);
                    rating.Text = (string) RatingConverter.Convert(newRating.Rating, typeof (string), null, CultureInfo.InvariantCulture);
                    votes.Text = (string) VotesConverter.Convert(newRating.Count, typeof (string), null, CultureInfo.InvariantCulture);
                    Invalidate();
                });
        }
    }
}
