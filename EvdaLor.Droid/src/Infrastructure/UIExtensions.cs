/*
 * Helpers for Android views. Several build rectangular GradientDrawable backgrounds with a stroke,
 * a fill and an optional corner radius. Two variants hide chosen sides by insetting the shape
 * inside a LayerDrawable. There is also a way to run an action on a view's UI thread as an
 * awaitable task, and a factory for AnimatinRunnable with a 10 ms step.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms;
using Color = Android.Graphics.Color;
using Thickness = Xamarin.Forms.Thickness;
using View = Android.Views.View;

namespace EvdaLor.Droid.Infrastructure
{
	static class UIExtensions
	{
	    public static Drawable GetBordeDrawable(this Color borderColor, Color backgroundColor, int borderThickness)
	    {
	        var result = new GradientDrawable();
	        result.SetShape(ShapeType.Rectangle);
	        result.SetStroke(borderThickness, borderColor);
	        result.SetColor(backgroundColor);

            return result;
        }

	    public static Drawable GetBordeDrawable(Color borderColor, Color backgroundColor, int borderThickness,
	        int cornerRadius)
	    {
	        var result = new GradientDrawable();
	        result.SetShape(ShapeType.Rectangle);
            result.SetCornerRadius(cornerRadius);
	        result.SetStroke(borderThickness, borderColor);
	        result.SetColor(backgroundColor);

	        return result;
	    }

        public static Drawable GetRoundedDrawable(this Color backgroundColor, int cornerRadius)
        {
            var result = new GradientDrawable();
            result.SetShape(ShapeType.Rectangle);
            result.SetCornerRadius(cornerRadius);
            result.SetColor(backgroundColor);
            return result;
        }

        /// <summary>
        /// A side missing from type gets a negative inset equal to the stroke width, pushing that
        /// stroke just outside the bounds so only flagged sides show. Example: thickness 2 with
        /// Left and Bottom gives insets (0, -2, -2, 0).
        /// </summary>
        public static Drawable GetBordeDrawable(Color borderColor, Color backgroundColor, int borderThickness, BorderType type)
	    {
	        var gradient = new GradientDrawable();
	        gradient.SetShape(ShapeType.Rectangle);
	        gradient.SetStroke(borderThickness, borderColor);
	        gradient.SetColor(backgroundColor);

	        var result = new LayerDrawable(new[] { gradient });
	        result.SetLayerInset(0, type.HasFlag(BorderType.Left) ? 0 : -borderThickness, type.HasFlag(BorderType.Top) ? 0 : -borderThickness, type.HasFlag(BorderType.Right) ? 0 : -borderThickness, type.HasFlag(BorderType.Bottom) ? 0 : -borderThickness);
	        return result;
	    }

	    public static Drawable GetBordeDrawable(Color borderColor, Color backgroundColor, Thickness thickness)
	    {
	        var gradient = new GradientDrawable();

	        // A GradientDrawable stroke is uniform, so the largest side is used as its width.
	        // Example: Thickness(1, 0, 3, 0) gives a stroke of 3 before ToPixels.
	        var borderThickness = 0d;
	        if (thickness.Left > borderThickness)
	            borderThickness = thickness.Left;
	        if (thickness.Top > borderThickness)
	            borderThickness = thickness.Top;
	        if (thickness.Right > borderThickness)
	            borderThickness = thickness.Right;
	        if (thickness.Bottom > borderThickness)
	            borderThickness = thickness.Bottom;

	        gradient.SetShape(ShapeType.Rectangle);
	        gradient.SetStroke(borderThickness.ToPixels(), borderColor);
	        gradient.SetColor(backgroundColor);

	        var result = new LayerDrawable(new[] { gradient });
	        // Each side is then inset by its own converted thickness; a side with zero thickness gets
	        // a negative inset that pushes its stroke outside the bounds.
	        result.SetLayerInset(0, thickness.Left > 0 ? thickness.Left.ToPixels() : -borderThickness.ToPixels(), thickness.Top > 0 ? thickness.Top.ToPixels() : -borderThickness.ToPixels(), thickness.Right > 0 ? thickness.Right.ToPixels() : -borderThickness.ToPixels(), thickness.Bottom > 0 ? thickness.Bottom.ToPixels() : -borderThickness.ToPixels());
	        return result;
	    }

        public static Task InvokeAsync(this View view, Action action)
		{
		    var tcs = new TaskCompletionSource<bool>();

		    // A view without a native handle completes the task at once without running the
		    // action.
		    if (view.Handle == IntPtr.Zero)
		    {
		        tcs.TrySetResult(true);
		    }
		    else
		    {
		        try
		        {
		            // The task completes only after the posted action has run on the UI thread; if
		            // posting throws, the catch below completes it without running the action.
		            view.Post(() =>
		            {
		                action();
		                tcs.SetResult(true);
		            });
		        }
		        catch (Exception)
		        {
		            tcs.TrySetResult(true);
		        }
		    }
		    return tcs.Task;
		}

        /// <summary>
        /// Uses a fixed 10 ms step; the caller still has to call StartAsync to begin.
        /// </summary>
        public static AnimatinRunnable<T> CreateAnimationRunnable<T>(this View view, int duration, Action<T> drawAction, Func<float, T> stateFunction)
	    {
            return new AnimatinRunnable<T>(view,duration, drawAction, stateFunction, 10);
	    }
	}
}
