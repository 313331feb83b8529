using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
	/// <summary>
	/// ScrollView that a top bar can scroll back to its start (SubPageTopBarView.OnTapScroller).
	/// </summary>
	public class ExtScrollView : ScrollView, IScrollable
	{
		public void ScrollToStart()
		{
			ScrollToAsync(0, 0, true);
		}
	}

	/// <summary>
	/// A content box that the platform draws with a soft grey shadow around its content.
	/// </summary>
	public class ShadowView : ContentView
	{
	}

	/// <summary>
	/// A content box with rounded corners; the platform draws the background with CornerRadius.
	/// </summary>
	public class ExtFrame : ContentView
	{
		public static readonly BindableProperty CornerRadiusProperty =
			BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(ExtFrame), 0d);

		public double CornerRadius
		{
			get { return (double) GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); }
		}
	}

	/// <summary>
	/// ContentView painted with a linear gradient from StartColor to EndColor, top to bottom
	/// (Vertical) or left to right (Horizontal).
	/// </summary>
	public class GradientContentView : ContentView
	{
		public static readonly BindableProperty StartColorProperty =
			BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(GradientContentView), Color.Transparent,
				propertyChanged: (b, o, n) => ((GradientContentView) b).UpdateGradient());

		public static readonly BindableProperty EndColorProperty =
			BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(GradientContentView), Color.Transparent,
				propertyChanged: (b, o, n) => ((GradientContentView) b).UpdateGradient());

		public static readonly BindableProperty OrientationProperty =
			BindableProperty.Create(nameof(Orientation), typeof(GradientOrientation), typeof(GradientContentView), GradientOrientation.Vertical,
				propertyChanged: (b, o, n) => ((GradientContentView) b).UpdateGradient());

		public GradientContentView()
		{
			UpdateGradient();
		}

		public Color StartColor
		{
			get { return (Color) GetValue(StartColorProperty); }
			set { SetValue(StartColorProperty, value); }
		}

		public Color EndColor
		{
			get { return (Color) GetValue(EndColorProperty); }
			set { SetValue(EndColorProperty, value); }
		}

		public GradientOrientation Orientation
		{
			get { return (GradientOrientation) GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		private void UpdateGradient()
		{
			var end = Orientation == GradientOrientation.Vertical ? new Point(0, 1) : new Point(1, 0);
			Background = new LinearGradientBrush(
				new GradientStopCollection
				{
					new GradientStop(StartColor, 0),
					new GradientStop(EndColor, 1)
				},
				new Point(0, 0),
				end);
		}
	}

	/// <summary>
	/// Swipeable strip of items (ItemsSource, ItemTemplate).
	/// </summary>
	public class MyCarouselView : CarouselView
	{
	}

	/// <summary>
	/// Fixed-size AbsoluteLayout holding a cover image (Source) under the views a subclass adds;
	/// a tap runs Command.
	/// </summary>
	public class CoverImageLayout : AbsoluteLayout
	{
		public static readonly BindableProperty SourceProperty =
			BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CoverImageLayout), null,
				propertyChanged: (b, o, n) => ((CoverImageLayout) b).ImageView.Source = (ImageSource) n);

		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CoverImageLayout));

		public CoverImageLayout(double width, double height)
		{
			WidthRequest = width;
			HeightRequest = height;
			Padding = 0;

			ImageView = new ExtCachedImage { Aspect = Aspect.AspectFill };
			Children.Add(ImageView, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

			var tap = new TapGestureRecognizer();
			tap.Tapped += (sender, args) =>
			{
				var command = Command;
				if (command != null && command.CanExecute(null))
				{
					command.Execute(null);
				}
			};
			GestureRecognizers.Add(tap);
		}

		/// <summary>
		/// The cover image, first child of the layout.
		/// </summary>
		public ExtCachedImage ImageView { get; }

		public ImageSource Source
		{
			get { return (ImageSource) GetValue(SourceProperty); }
			set { SetValue(SourceProperty, value); }
		}

		public ICommand Command
		{
			get { return (ICommand) GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}
	}

	/// <summary>
	/// BoxView drawn as a circle (IsCircle) or a rectangle, optionally with a border.
	/// </summary>
	public class RoundedBoxView : BoxView
	{
		public static readonly BindableProperty IsCircleProperty =
			BindableProperty.Create(nameof(IsCircle), typeof(bool), typeof(RoundedBoxView), false,
				propertyChanged: (b, o, n) => ((RoundedBoxView) b).UpdateCircle());

		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RoundedBoxView), Color.Default);

		public static readonly BindableProperty BorderThicknessProperty =
			BindableProperty.Create(nameof(BorderThickness), typeof(float), typeof(RoundedBoxView), 0f);

		public bool IsCircle
		{
			get { return (bool) GetValue(IsCircleProperty); }
			set { SetValue(IsCircleProperty, value); }
		}

		public Color BorderColor
		{
			get { return (Color) GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}

		public float BorderThickness
		{
			get { return (float) GetValue(BorderThicknessProperty); }
			set { SetValue(BorderThicknessProperty, value); }
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			UpdateCircle();
		}

		private void UpdateCircle()
		{
			if (IsCircle && Width > 0 && Height > 0)
			{
				CornerRadius = new CornerRadius(Math.Min(Width, Height) / 2);
			}
		}
	}

	/// <summary>
	/// Check box whose IsChecked binds two-way by default.
	/// </summary>
	public class CheckBoxView : CheckBox
	{
	}

	/// <summary>
	/// Switch whose state is IsChecked (two-way by default), kept in step with IsToggled.
	/// </summary>
	public class MySwitch : Switch
	{
		public static readonly BindableProperty IsCheckedProperty =
			BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(MySwitch), false, BindingMode.TwoWay,
				propertyChanged: (b, o, n) => ((MySwitch) b).IsToggled = (bool) n);

		public MySwitch()
		{
			Toggled += (sender, args) => IsChecked = args.Value;
		}

		public bool IsChecked
		{
			get { return (bool) GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}
	}
}
