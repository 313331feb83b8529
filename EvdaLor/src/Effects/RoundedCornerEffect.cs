using System.Linq;
using Xamarin.Forms;

namespace EvdaLor.Effects
{
	/// <summary>
	/// Rounds a view's corners (Radius), optionally with a border line (Color, Thickness).
	/// Setting any of the attached properties adds the effect to the view; the platform effect
	/// registered as "EvdaLor.RoundedCorner" does the drawing. NaN (the default) counts as 0.
	/// </summary>
	public class RoundedCornerEffect : RoutingEffect
	{
		public const string EffectId = "EvdaLor.RoundedCorner";

		public static readonly BindableProperty RadiusProperty =
			BindableProperty.CreateAttached("Radius", typeof(double), typeof(RoundedCornerEffect), double.NaN,
				propertyChanged: OnPropertyChanged);

		public static readonly BindableProperty ThicknessProperty =
			BindableProperty.CreateAttached("Thickness", typeof(double), typeof(RoundedCornerEffect), double.NaN,
				propertyChanged: OnPropertyChanged);

		public static readonly BindableProperty ColorProperty =
			BindableProperty.CreateAttached("Color", typeof(Color), typeof(RoundedCornerEffect), Color.Transparent,
				propertyChanged: OnPropertyChanged);

		public RoundedCornerEffect() : base(EffectId)
		{
		}

		public static double GetRadius(BindableObject view)
		{
			return (double) view.GetValue(RadiusProperty);
		}

		public static void SetRadius(BindableObject view, double value)
		{
			view.SetValue(RadiusProperty, value);
		}

		public static double GetThickness(BindableObject view)
		{
			return (double) view.GetValue(ThicknessProperty);
		}

		public static void SetThickness(BindableObject view, double value)
		{
			view.SetValue(ThicknessProperty, value);
		}

		public static Color GetColor(BindableObject view)
		{
			return (Color) view.GetValue(ColorProperty);
		}

		public static void SetColor(BindableObject view, Color value)
		{
			view.SetValue(ColorProperty, value);
		}

		private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var element = bindable as Element;
			if (element != null && !element.Effects.OfType<RoundedCornerEffect>().Any())
			{
				element.Effects.Add(new RoundedCornerEffect());
			}
		}
	}
}
