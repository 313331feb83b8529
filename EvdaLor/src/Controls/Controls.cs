/*
 * Xamarin.Forms control subclasses and a converter for bindings. RatingRoundConverter turns a
 * nullable float into one-decimal invariant text. ExtDatePicker keeps a nullable bindable date in
 * sync with the picker's Date and shows Placeholder as the format while it is null. The other
 * classes carry extra settable properties, a zero size request, or a visible fraction plus a tap
 * event.
 */
using System;
using System.Globalization;
using System.Runtime;
using EvdaLor.Const;
using FFImageLoading.Forms;
using Xamarin.Forms;
using ImageSource = Xamarin.Forms.ImageSource;

namespace EvdaLor.Controls
{
	public class RatingRoundConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The cast gives null for anything not a float, such as a boxed double, so those show
			// "0.0"; for example, 3.46f gives "3.5".
			float? number = value as float?;

			if (number != null)
			{
				return number.Value.ToString("f1", CultureInfo.InvariantCulture);
			}
			return "0.0";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class ExtCachedImage : CachedImage
	{
		public bool NeedLoader { get; set; }
	}

	internal class ExtDatePicker : DatePicker
	{
		/// <summary>
		/// The change callback sends binding-driven sets through UpdateDate; the CLR setter also
		/// calls it, so direct sets run it twice.
		/// </summary>
		public static readonly BindableProperty NullableDateProperty = BindableProperty.Create("NullableDate",
			typeof(DateTime?), typeof(ExtDatePicker), null, BindingMode.TwoWay, null,
			(sender, o, n) => ((ExtDatePicker) sender).UpdateDate());

		/// <summary>
		/// Holds the real format while Placeholder is displayed in its place.
		/// </summary>
		private string format;

		public DateTime? NullableDate
		{
			get { return (DateTime?) GetValue(NullableDateProperty); }
			set
			{
				SetValue(NullableDateProperty, value);
				UpdateDate();
			}
		}

		public string FontFamily { get; set; }
		public string Placeholder { get; set; }

		private void UpdateDate()
		{
			if (NullableDate != null)
			{
				if (format != null)
				{
					Format = format;
				}
				Date = NullableDate.Value;
			}
			else
			{
				// Keep the real format before Format is swapped for Placeholder, so a later
				// non-null date can restore it; a second null pass keeps the format already
				// stored.
				if (Format != Placeholder)
				{
					format = Format;
				}
				Format = Placeholder;
			}
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			UpdateDate();
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			// A picked date is copied into NullableDate and flows out through the TwoWay binding.
			// Writing Date inside UpdateDate lands here too, but with the value NullableDate
			// already holds.
			if (propertyName == DateProperty.PropertyName)
			{
				NullableDate = Date;
			}
		}

		public Color TextColor { get; set; } = Color.Black;
		/// <summary>
		/// Read at construction, so Application.Current must already hold a "Grey" resource.
		/// </summary>
		public Color PlaceholderColor { get; set; } = (Color) Application.Current.Resources["Grey"];

		public Color StrokeColor { get; set; } = Themes.DarkFontColor;
		public double StrokeThickness { get; set; } = 1;
	}

	public class ExtLabel : Label
	{
		public bool FontSizeToFit { get; set; }

		public bool IsUnderline { get; set; }

		public double CornerRadius { get; set; }
	}

	public class FixedLabel : ExtLabel
	{
		protected override SizeRequest OnSizeRequest(double widthConstraint, double heightConstraint)
		{
			// Asks layout for no space at all, whatever the text is.
			return new SizeRequest(Size.Zero);
		}
	}

	public class PartImageView : Image
	{
		public static readonly BindableProperty VisiblePartProperty =
			BindableProperty.Create("VisiblePart", typeof(float), typeof(PartImageView), 1.0f, BindingMode.OneWay);

		public float VisiblePart
		{
			get { return (float)GetValue(VisiblePartProperty); }
			set { SetValue(VisiblePartProperty, value); }
		}

		public event EventHandler<Point> Tapped;

		public void RaiseTap(Point relativePoint)
		{
			// Copying the delegate first stops an unsubscribe between the check and the call from
			// leaving a null to invoke.
			var handler = Tapped;
			if (handler != null)
			{
				handler(this, relativePoint);
			}
		}
	}
}
