/*
 * A star rating control that stacks two full-size images, an off image behind an on image, and
 * sets how much of the front image is visible from Rating divided by NumStars. Taps become a
 * whole-star Rating, which goes back through the bindable property so the changed callback updates
 * the front image.
 */
#region Using Directives

using System;
using Xamarin.Forms;

#endregion

namespace EvdaLor.Controls
{
	class FormsRatingView : AbsoluteLayout
	{
		public static readonly BindableProperty RatingProperty = BindableProperty.Create ("Rating",
			                                                        typeof(float),
			                                                        typeof(FormsRatingView),
			                                                        0f,
			                                                        BindingMode.TwoWay,
			                                                        propertyChanged: OnRatingChangedChanged);

		readonly PartImageView backImage;
		readonly PartImageView frontImage;

		public int NumStars { get; set; } = 5;
		public bool IsRound { get; set; } = true;

		public FormsRatingView ()
		{
			backImage = new PartImageView ();
			frontImage = new PartImageView ();

			Children.Add (backImage, new Rectangle (0, 0, 1, 1), AbsoluteLayoutFlags.All);
			Children.Add (frontImage, new Rectangle (0, 0, 1, 1), AbsoluteLayoutFlags.All);

			// On iOS the back image takes taps and the front one lets them pass through; on
			// Android the front image takes them.
			Device.OnPlatform (() => {
				backImage.Tapped += OnTapped;
				frontImage.InputTransparent = true;
			},
				() => {
				frontImage.Tapped += OnTapped;
			});
		}

		public bool IsIndicator { get; set; }

		public ImageSource RateOffSource
		{
			get { return backImage.Source; }
			set { backImage.Source = value; }
		}

		public ImageSource RateOnSource
		{
			get { return frontImage.Source; }
			set { frontImage.Source = value; }
		}

		public float Rating
		{
			get { return (float)GetValue (RatingProperty);}
			set {SetValue (RatingProperty, value); }
		}

		static void OnRatingChangedChanged (BindableObject bindable, object oldValue, object newValue)
		{
			var ratingView = (FormsRatingView)bindable;
			var newRating = (float)newValue;
			// For a rating of 3.6 with 5 stars, IsRound gives 4 / 5 = 0.8, otherwise 3.6 / 5 =
			// 0.72.
			var ratio = ratingView.IsRound
                ? Math.Round (newRating) / ratingView.NumStars
                : newRating / ratingView.NumStars;
			ratingView.frontImage.VisiblePart = (float)ratio;
		}

		void OnTapped (object sender, Point relativePoint)
		{
			if (IsIndicator) {
				return;
			}

			// An X of 0.45 with 5 stars gives ceiling of 2.25 = 3; the clamps keep the result
			// between 1 and NumStars, so an X of 0 still gives 1.
			var value = (int) Math.Ceiling (relativePoint.X * NumStars);
			value = Math.Min (value, NumStars);
			value = Math.Max (value, 1);
			Rating = value;
		}
	}
}
