/*
 * Tappable controls built on TouchView: each one supplies its visual through CreateContent and
 * forwards its bindable properties to a private child view. TextButton also overrides UpdateColors
 * so that a pressed button can swap its text and surface colours. BackButton and CloseButton set
 * their own AbsoluteLayout bounds, so they take their place when added to a top bar laid out that
 * way. Both share TopBarIcon to build a centred, fixed-size icon.
 */
using EvdaLor.Const;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// A TouchView showing one line of text. With InvertColors a pressed button swaps its colours:
	/// the text takes NormalColor and the surface takes TextColor.
	/// </summary>
	public class TextButton : TouchView
	{
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create(nameof(Text), typeof(string), typeof(TextButton), null,
				propertyChanged: (b, o, n) => ((TextButton) b).label.Text = (string) n);

		/// <summary>
		/// Only positive sizes reach the label, so 0 or a negative size is ignored, and setting -1
		/// after a positive size leaves the earlier size in place.
		/// </summary>
		public static readonly BindableProperty FontSizeProperty =
			BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TextButton), -1d,
				propertyChanged: (b, o, n) => ((TextButton) b).UpdateFontSize());

		public static readonly BindableProperty FontFamilyProperty =
			BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(TextButton), null,
				propertyChanged: (b, o, n) => ((TextButton) b).label.FontFamily = (string) n);

		/// <summary>
		/// TextColor drives UpdateColors, not only the label, because the pressed inverted state
		/// paints the surface with it.
		/// </summary>
		public static readonly BindableProperty TextColorProperty =
			BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TextButton), Color.Default,
				propertyChanged: (b, o, n) => ((TextButton) b).UpdateColors());

		public static readonly BindableProperty HorizontalTextAlignmentProperty =
			BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(TextButton), TextAlignment.Center,
				propertyChanged: (b, o, n) => ((TextButton) b).label.HorizontalTextAlignment = (TextAlignment) n);

		public static readonly BindableProperty InvertColorsProperty =
			BindableProperty.Create(nameof(InvertColors), typeof(bool), typeof(TextButton), false,
				propertyChanged: (b, o, n) => ((TextButton) b).UpdateColors());

		public static readonly BindableProperty IsUnderlineProperty =
			BindableProperty.Create(nameof(IsUnderline), typeof(bool), typeof(TextButton), false,
				propertyChanged: (b, o, n) => ((TextButton) b).UpdateUnderline());

		/// <summary>
		/// The label starts centred, matching the Center default of HorizontalTextAlignment; the
		/// change callback does not run for that default, so this initializer supplies it.
		/// </summary>
		private readonly ExtLabel label = new ExtLabel
		{
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center
		};

		public string Text
		{
			get { return (string) GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// FontSizeConverter lets XAML give a named size as well as a number.
		/// </summary>
		[TypeConverter(typeof(FontSizeConverter))]
		public double FontSize
		{
			get { return (double) GetValue(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}

		public string FontFamily
		{
			get { return (string) GetValue(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		public Color TextColor
		{
			get { return (Color) GetValue(TextColorProperty); }
			set { SetValue(TextColorProperty, value); }
		}

		public TextAlignment HorizontalTextAlignment
		{
			get { return (TextAlignment) GetValue(HorizontalTextAlignmentProperty); }
			set { SetValue(HorizontalTextAlignmentProperty, value); }
		}

		public bool InvertColors
		{
			get { return (bool) GetValue(InvertColorsProperty); }
			set { SetValue(InvertColorsProperty, value); }
		}

		public bool IsUnderline
		{
			get { return (bool) GetValue(IsUnderlineProperty); }
			set { SetValue(IsUnderlineProperty, value); }
		}

		/// <summary>
		/// Returns the one label on every call, which is why the property callbacks can write to it
		/// directly.
		/// </summary>
		protected override View CreateContent()
		{
			return label;
		}

		/// <summary>
		/// Any other state lets the base class colour the surface, and must set the text back to
		/// TextColor to undo an earlier inversion.
		/// </summary>
		protected override void UpdateColors()
		{
			if (IsPressed && InvertColors)
			{
				SetSurfaceColor(TextColor);
				label.TextColor = NormalColor;
			}
			else
			{
				base.UpdateColors();
				label.TextColor = TextColor;
			}
		}

		private void UpdateFontSize()
		{
			// -1 (the default) keeps the label's own default size.
			if (FontSize > 0)
			{
				label.FontSize = FontSize;
			}
		}

		private void UpdateUnderline()
		{
			// ExtLabel's own flag and the standard TextDecorations are kept in step.
			label.IsUnderline = IsUnderline;
			label.TextDecorations = IsUnderline ? TextDecorations.Underline : TextDecorations.None;
		}
	}

	/// <summary>
	/// A "show more" link: blue text followed by a small disclosure arrow.
	/// </summary>
	public class TextDisclosureButton : TouchView
	{
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create(nameof(Text), typeof(string), typeof(TextDisclosureButton), null,
				propertyChanged: (b, o, n) => ((TextDisclosureButton) b).label.Text = (string) n);

		public static readonly BindableProperty FontFamilyProperty =
			BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(TextDisclosureButton), null,
				propertyChanged: (b, o, n) => ((TextDisclosureButton) b).label.FontFamily = (string) n ?? Fonts.BoldFont);

		private readonly ExtLabel label;

		public TextDisclosureButton()
		{
			// The label is built here with the theme's blue, the medium size and the bold font;
			// Text and FontFamily replace the text and font later.
			label = new ExtLabel
			{
				TextColor = Themes.BlueFontColor,
				FontSize = Fonts.MediumFontSize,
				FontFamily = Fonts.BoldFont,
				VerticalTextAlignment = TextAlignment.Center
			};
		}

		public string Text
		{
			get { return (string) GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public string FontFamily
		{
			get { return (string) GetValue(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		protected override View CreateContent()
		{
			// The arrow is not kept in a field, so nothing changes it after creation; it sits
			// after the label, half a spacing away, vertically centred.
			var arrow = new Image
			{
				Source = HeroLayout.DetailsArrowImage,
				HeightRequest = General.DisclosureArrowHeight,
				VerticalOptions = LayoutOptions.Center,
				Aspect = Aspect.AspectFit
			};
			return new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = General.HalfSpacing,
				Children = { label, arrow }
			};
		}
	}

	/// <summary>
	/// The app's own image button (not Xamarin.Forms.ImageButton): a TouchView with one image
	/// placed by ImageRectangle and ImageFlags, as in an AbsoluteLayout. By default the image
	/// fills the button.
	/// </summary>
	public class ImageButton : TouchView
	{
		/// <summary>
		/// ImageSource only replaces the image's source; placement stays with ImageRectangle and
		/// ImageFlags.
		/// </summary>
		public static readonly BindableProperty ImageSourceProperty =
			BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(ImageButton), null,
				propertyChanged: (b, o, n) => ((ImageButton) b).image.Source = (ImageSource) n);

		/// <summary>
		/// The default (0, 0, 1, 1) with flags All makes the image fill the button; (0.5, 0.5, 0.6,
		/// 0.6) would centre it at 60% of the button's size.
		/// </summary>
		public static readonly BindableProperty ImageRectangleProperty =
			BindableProperty.Create(nameof(ImageRectangle), typeof(Rectangle), typeof(ImageButton), new Rectangle(0, 0, 1, 1),
				propertyChanged: (b, o, n) => AbsoluteLayout.SetLayoutBounds(((ImageButton) b).image, (Rectangle) n));

		public static readonly BindableProperty ImageFlagsProperty =
			BindableProperty.Create(nameof(ImageFlags), typeof(AbsoluteLayoutFlags), typeof(ImageButton), AbsoluteLayoutFlags.All,
				propertyChanged: (b, o, n) => AbsoluteLayout.SetLayoutFlags(((ImageButton) b).image, (AbsoluteLayoutFlags) n));

		private readonly Image image = new Image { Aspect = Aspect.AspectFit };

		public ImageButton()
		{
			// Change callbacks do not run for default values, so the default bounds and flags are
			// applied here.
			AbsoluteLayout.SetLayoutBounds(image, ImageRectangle);
			AbsoluteLayout.SetLayoutFlags(image, ImageFlags);
		}

		public ImageSource ImageSource
		{
			get { return (ImageSource) GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		public Rectangle ImageRectangle
		{
			get { return (Rectangle) GetValue(ImageRectangleProperty); }
			set { SetValue(ImageRectangleProperty, value); }
		}

		public AbsoluteLayoutFlags ImageFlags
		{
			get { return (AbsoluteLayoutFlags) GetValue(ImageFlagsProperty); }
			set { SetValue(ImageFlagsProperty, value); }
		}

		protected override View CreateContent()
		{
			// The image sits in an AbsoluteLayout so that the bounds and flags attached to it take
			// effect.
			return new AbsoluteLayout { Children = { image } };
		}
	}

	/// <summary>
	/// A TouchView showing one icon that fills it.
	/// </summary>
	public class IconButton : TouchView
	{
		public static readonly BindableProperty ImageSourceProperty =
			BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(IconButton), null,
				propertyChanged: (b, o, n) => ((IconButton) b).image.Source = (ImageSource) n);

		private readonly Image image = new Image { Aspect = Aspect.AspectFit };

		public ImageSource ImageSource
		{
			get { return (ImageSource) GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		protected override View CreateContent()
		{
			// Returns the same image on every call, so ImageSource changes reach what is shown.
			return image;
		}
	}

	/// <summary>
	/// Top-bar button at the left end of an AbsoluteLayout bar: a square of the bar's height with
	/// the icon centred in it.
	/// </summary>
	public class BackButton : TouchView
	{
		/// <summary>
		/// Image file name used when no icon is given.
		/// </summary>
		public const string DefaultIcon = "ico_back.png";

		private readonly string icon;

		/// <summary>
		/// Chains to the icon constructor, so the layout bounds are set in one place.
		/// </summary>
		public BackButton() : this(DefaultIcon)
		{
		}

		public BackButton(string icon)
		{
			this.icon = icon;
			// PositionProportional makes X and Y proportional and the size absolute: a MenuHeight
			// square at the left edge (X 0), vertically centred (Y 0.5).
			AbsoluteLayout.SetLayoutBounds(this, new Rectangle(0, 0.5, SubPage.MenuHeight, SubPage.MenuHeight));
			AbsoluteLayout.SetLayoutFlags(this, AbsoluteLayoutFlags.PositionProportional);
		}

		protected override View CreateContent()
		{
			return TopBarIcon.Create(icon);
		}
	}

	/// <summary>
	/// Top-bar button at the right end of an AbsoluteLayout bar.
	/// </summary>
	public class CloseButton : TouchView
	{
		public const string DefaultIcon = "ico_close.png";

		private readonly string icon;

		public CloseButton() : this(DefaultIcon)
		{
		}

		public CloseButton(string icon)
		{
			this.icon = icon;
			// As in BackButton, but X 1 puts the square at the right edge.
			AbsoluteLayout.SetLayoutBounds(this, new Rectangle(1, 0.5, SubPage.MenuHeight, SubPage.MenuHeight));
			AbsoluteLayout.SetLayoutFlags(this, AbsoluteLayoutFlags.PositionProportional);
		}

		protected override View CreateContent()
		{
			return TopBarIcon.Create(icon);
		}
	}

	internal static class TopBarIcon
	{
		public static View Create(string icon)
		{
			// The icon name converts implicitly to an ImageSource, a file image for a relative
			// name; the BackHeight square is centred within the button.
			return new Image
			{
				Source = icon,
				Aspect = Aspect.AspectFit,
				HeightRequest = SubPage.BackHeight,
				WidthRequest = SubPage.BackHeight,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
		}
	}
}
