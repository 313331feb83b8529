/*
 * Keeps the border and shadow settings as attached properties on the view itself. One shared
 * change handler attaches the routing effect lazily, so a view that never sets any of them carries
 * no effect. The effect object holds no values; the platform side reads them back through the
 * static getters.
 */
using System.Linq;
using Xamarin.Forms;

namespace EvdaLor.Effects
{
	/// <summary>
	/// Draws a border (Color, Thickness) or a card shadow (ShadowColor, ShadowRadius) behind a
	/// view. Setting any of the attached properties adds the effect to the view; the platform
	/// effect registered as "EvdaLor.Border" does the drawing.
	/// </summary>
	public class BorderEffect : RoutingEffect
	{
		/// <summary>
		/// RoutingEffect resolves the platform effect by this string, so it must equal the group
		/// and export name that effect is registered under.
		/// </summary>
		public const string EffectId = "EvdaLor.Border";

		public static readonly BindableProperty ColorProperty =
			BindableProperty.CreateAttached("Color", typeof(Color), typeof(BorderEffect), Color.Transparent,
				propertyChanged: OnPropertyChanged);

		public static readonly BindableProperty ThicknessProperty =
			BindableProperty.CreateAttached("Thickness", typeof(Thickness), typeof(BorderEffect), default(Thickness),
				propertyChanged: OnPropertyChanged);

		public static readonly BindableProperty ShadowColorProperty =
			BindableProperty.CreateAttached("ShadowColor", typeof(Color), typeof(BorderEffect), Color.Default,
				propertyChanged: OnPropertyChanged);

		/// <summary>
		/// NaN (the default) means no shadow.
		/// </summary>
		public static readonly BindableProperty ShadowRadiusProperty =
			BindableProperty.CreateAttached("ShadowRadius", typeof(double), typeof(BorderEffect), double.NaN,
				propertyChanged: OnPropertyChanged);

		public BorderEffect() : base(EffectId)
		{
		}

		public static Color GetColor(BindableObject view)
		{
			return (Color) view.GetValue(ColorProperty);
		}

		public static void SetColor(BindableObject view, Color value)
		{
			view.SetValue(ColorProperty, value);
		}

		public static Thickness GetThickness(BindableObject view)
		{
			return (Thickness) view.GetValue(ThicknessProperty);
		}

		public static void SetThickness(BindableObject view, Thickness value)
		{
			view.SetValue(ThicknessProperty, value);
		}

		public static Color GetShadowColor(BindableObject view)
		{
			return (Color) view.GetValue(ShadowColorProperty);
		}

		public static void SetShadowColor(BindableObject view, Color value)
		{
			view.SetValue(ShadowColorProperty, value);
		}

		public static double GetShadowRadius(BindableObject view)
		{
			return (double) view.GetValue(ShadowRadiusProperty);
		}

		public static void SetShadowRadius(BindableObject view, double value)
		{
			view.SetValue(ShadowRadiusProperty, value);
		}

		private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var element = bindable as Element;
			// Every property change calls this handler, and without this check, setting Color and
			// then Thickness would add two effects; with it, the first change adds one and the
			// second finds it. A bindable that is not an Element keeps the values but gets no
			// effect. Setting a property to the value it already has, such as its default on a
			// fresh view, does not call this at all, and the effect is never removed.
			if (element != null && !element.Effects.OfType<BorderEffect>().Any())
			{
				element.Effects.Add(new BorderEffect());
			}
		}
	}
}
