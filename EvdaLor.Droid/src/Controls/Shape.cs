/*
 * A plain data holder that implements IShape with settable properties; its colors and padding use
 * the Xamarin.Forms Color and Thickness types.
 */
using Xamarin.Forms;

namespace EvdaLor.Droid.Controls
{
    internal class Shape : IShape
    {
        public ShapeType ShapeType { get; set; }
        public float CornerRadius { get; set; }
        public float IndicatorPercentage { get; set; }
        public float StrokeWidth { get; set; }
        public Color StrokeColor { get; set; }
        public Color Color { get; set; }
        public Thickness Padding { get; set; }
    }
}
