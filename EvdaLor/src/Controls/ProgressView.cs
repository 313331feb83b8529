/*
 * Draws a progress bar as three layers in an AbsoluteLayout: outBox fills the whole view, onBox
 * covers the filled fraction from the left, and the label sits on top. Changing MinValue, MaxValue
 * or CurValue reruns UpdateProgress, which sets onBox's proportional width and the label text. The
 * colour and label properties go straight to their child views.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// Horizontal progress bar from MinValue to MaxValue, filled up to CurValue with
	/// ProgressOnColor over ProgressOutColor, with "current / max" written over it.
	/// </summary>
	public class ProgressView : ContentView
	{
		public static readonly BindableProperty MinValueProperty =
			BindableProperty.Create(nameof(MinValue), typeof(double), typeof(ProgressView), 0d,
				propertyChanged: (b, o, n) => ((ProgressView) b).UpdateProgress());

		/// <summary>
		/// With the defaults of 0 and 1 the fraction is simply CurValue, clamped.
		/// </summary>
		public static readonly BindableProperty MaxValueProperty =
			BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(ProgressView), 1d,
				propertyChanged: (b, o, n) => ((ProgressView) b).UpdateProgress());

		public static readonly BindableProperty CurValueProperty =
			BindableProperty.Create(nameof(CurValue), typeof(double), typeof(ProgressView), 0d,
				propertyChanged: (b, o, n) => ((ProgressView) b).UpdateProgress());

		public static readonly BindableProperty ProgressOnColorProperty =
			BindableProperty.Create(nameof(ProgressOnColor), typeof(Color), typeof(ProgressView), Color.Blue,
				propertyChanged: (b, o, n) => ((ProgressView) b).onBox.Color = (Color) n);

		public static readonly BindableProperty ProgressOutColorProperty =
			BindableProperty.Create(nameof(ProgressOutColor), typeof(Color), typeof(ProgressView), Color.Gray,
				propertyChanged: (b, o, n) => ((ProgressView) b).outBox.Color = (Color) n);

		public static readonly BindableProperty LabelStyleProperty =
			BindableProperty.Create(nameof(LabelStyle), typeof(Style), typeof(ProgressView), null,
				propertyChanged: (b, o, n) => ((ProgressView) b).label.Style = (Style) n);

		public static readonly BindableProperty LabelTextColorProperty =
			BindableProperty.Create(nameof(LabelTextColor), typeof(Color), typeof(ProgressView), Color.Default,
				propertyChanged: (b, o, n) => ((ProgressView) b).label.TextColor = (Color) n);

		private readonly BoxView outBox;
		private readonly BoxView onBox;
		private readonly ExtLabel label;

		public ProgressView()
		{
			Padding = 0;
			// Change callbacks do not run for defaults, so the boxes take their starting colours
			// (gray and blue) from the properties here.
			outBox = new BoxView { Color = ProgressOutColor };
			onBox = new BoxView { Color = ProgressOnColor };
			label = new ExtLabel
			{
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};

			var layout = new AbsoluteLayout();
			layout.Children.Add(outBox, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
			// onBox starts with zero width until UpdateProgress sets it.
			layout.Children.Add(onBox, new Rectangle(0, 0, 0, 1), AbsoluteLayoutFlags.All);
			// Added last so the text draws over both boxes.
			layout.Children.Add(label, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
			Content = layout;
			UpdateProgress();
		}

		public double MinValue
		{
			get { return (double) GetValue(MinValueProperty); }
			set { SetValue(MinValueProperty, value); }
		}

		public double MaxValue
		{
			get { return (double) GetValue(MaxValueProperty); }
			set { SetValue(MaxValueProperty, value); }
		}

		public double CurValue
		{
			get { return (double) GetValue(CurValueProperty); }
			set { SetValue(CurValueProperty, value); }
		}

		public Color ProgressOnColor
		{
			get { return (Color) GetValue(ProgressOnColorProperty); }
			set { SetValue(ProgressOnColorProperty, value); }
		}

		public Color ProgressOutColor
		{
			get { return (Color) GetValue(ProgressOutColorProperty); }
			set { SetValue(ProgressOutColorProperty, value); }
		}

		public Style LabelStyle
		{
			get { return (Style) GetValue(LabelStyleProperty); }
			set { SetValue(LabelStyleProperty, value); }
		}

		public Color LabelTextColor
		{
			get { return (Color) GetValue(LabelTextColorProperty); }
			set { SetValue(LabelTextColorProperty, value); }
		}

		private void UpdateProgress()
		{
			// The filled part of the bar, from 0 to 1.
			var range = MaxValue - MinValue;
			// Example: Min 0, Max 10 and Cur 3 give 0.3; Cur 12 gives 1 and Cur -2 gives 0 after
			// clamping. An empty or reversed range (Min 5, Max 5) skips the division and shows
			// full when Cur reaches Max, else empty.
			var fraction = range <= 0
				? (CurValue >= MaxValue ? 1 : 0)
				: Math.Max(0, Math.Min(1, (CurValue - MinValue) / range));
			// The width is proportional because the flags set in the constructor are All.
			AbsoluteLayout.SetLayoutBounds(onBox, new Rectangle(0, 0, fraction, 1));
			// Invariant culture keeps '.' as the decimal mark, so Cur 2.5 and Max 10 give "2.5 /
			// 10"; MinValue is not shown.
			label.Text = string.Format(CultureInfo.InvariantCulture, "{0} / {1}", CurValue, MaxValue);
		}
	}
}
