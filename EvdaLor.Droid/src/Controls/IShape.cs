/*
 * Contract for drawn Android controls: shape kind, corner radius, indicator percentage, stroke and
 * fill colours, and padding, plus show and hide callbacks.
 */
using Xamarin.Forms;
using Thickness = Xamarin.Forms.Thickness;

namespace EvdaLor.Droid.Controls
{
	internal interface IShape
	{
		ShapeType ShapeType { get; }
		float CornerRadius { get; }
		float IndicatorPercentage { get; }
		float StrokeWidth { get; }
		Color StrokeColor { get; }
		Color Color { get; }
		Thickness Padding { get; }
	}

    internal interface IShowAwareView
    {
        void OnShow();

        void OnHide();
    }

    public enum ShapeType
	{
		Box = 0,
		Circle = 1,
		CircleIndicator = 2
	}
}
