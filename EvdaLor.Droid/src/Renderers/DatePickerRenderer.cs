/*
 * Gives ExtDatePicker elements a custom look on the stock Android date picker. After the base
 * renderer creates its EditText, Setup replaces the background with a stroked rectangle in the
 * element's text colour and sets colours and centred bold text. Plain DatePicker elements fail the
 * cast and keep the default look. The styling is applied only when an element is attached, not on
 * later property changes.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Controls.ExtDatePicker), typeof(EvdaLor.Droid.Renderers.DatePickerRenderer))]
namespace EvdaLor.Droid.Renderers {
    public class DatePickerRenderer : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {
	    private EvdaLor.Controls.ExtDatePicker datePicker;

	    protected override void OnElementChanged (ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
	    {
		    base.OnElementChanged (e);

		    datePicker = e.NewElement as EvdaLor.Controls.ExtDatePicker;
		    if (datePicker != null) {
			    Setup (Control, datePicker);
		    }
	    }

	    private void Setup (EditText native, EvdaLor.Controls.ExtDatePicker platform)
	    {
			var shapeDrawable =
				new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RectShape());
			shapeDrawable.Paint.Color = platform.TextColor.ToAndroid();
			// StrokeThickness is converted to pixels and doubled; for example, if ToPixels gives 2
			// for a thickness of 1, the stroke is 4 pixels wide, and it is centred on the
			// drawable's edge.
			shapeDrawable.Paint.StrokeWidth = ((double)platform.StrokeThickness).ToPixels() * 2;
			shapeDrawable.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);

			native.SetBackgroundDrawable(shapeDrawable);
			native.SetTextColor(platform.TextColor.ToAndroid());
			native.SetHintTextColor(platform.PlaceholderColor.ToAndroid());
			native.SetPadding(2,2,2,2);
			native.Gravity = GravityFlags.Center;
			native.SetTextSize(ComplexUnitType.Sp, Fonts.MediumFontSize);
			native.Typeface = Themes.Bold;
	    }
    }
}
