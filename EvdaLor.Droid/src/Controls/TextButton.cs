/*
 * A command button that recolours its background while pressed, plus a nested FrameButton with a
 * centred bold label and a progress indicator. The touch listener reacts only when the bound
 * command can execute, and it always returns false, so the touch is not consumed and normal click
 * handling still runs.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using ViewExtensions = EvdaLor.Droid.Infrastructure.ViewExtensions;
using EvdaLor.Droid.Widgets;

namespace EvdaLor.Droid.Controls
{
    internal class TextButton : CommandButton, View.IOnTouchListener
	{
		/// <summary>
		/// OnTouch shows downColor on press and restores normalColor on release; SetVisualStyle
		/// replaces both.
		/// </summary>
		private Color normalColor = Themes.BlueNormalColor;
		private Color downColor = Themes.BluePressedColor;

		public TextButton(Context context) : base(context)
		{
            this.SetOnTouchListener(this);
		}

		public void SetVisualStyle(Color mainColor, Color borderColor, Color pressedColor, int thikness)
		{
			base.SetBackgroundColor(mainColor);
			normalColor = mainColor;
			downColor = pressedColor;
		}

		public void SetVisualStyle(Color mainColor, Color pressedColor)
		{
			base.SetBackgroundColor(mainColor);
			normalColor = mainColor;
			downColor = pressedColor;
		}

        public bool OnTouch(View v, MotionEvent e)
        {
            // With no command, or a command that cannot execute, the colour is left unchanged.
            if (Command?.CanExecute(this.CommandParameter) != true)
                return false;

            if (e.Action == MotionEventActions.Down)
            {
                SetBackgroundColor(downColor);
                Invalidate();
            }
            else if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
            {
                // Cancel is handled like Up so the button does not keep the pressed colour when
                // the gesture is cancelled.
                SetBackgroundColor(normalColor);
                Invalidate();
            }
            return false;
        }

		public static WithProgress CreateButtonWithProgress(Context context, int height)
		{
			var layout = new WithProgress(context, height);
			return layout;
		}

		public sealed class WithProgress : FrameButton
		{
			private readonly TextView label;

			public string Text
			{
				get { return label.Text; }
				set { label.Text = value; }
			}

			public float TextSize
			{
				set { label.SetTextSize(Android.Util.ComplexUnitType.Dip, value); }
			}

			public Color TextColor
			{
				set { label.SetTextColor(value); }
			}

			public WithProgress(Context context, int height) : base(context)
			{
				this.label = new TextView(context) {Typeface = Themes.Bold, Gravity = GravityFlags.Center};
				this.TextColor = Themes.WhiteFontColor;
				this.TextSize = (float)Const.Fonts.MediumFontSize;
				this.AddView(label);
				// The progress indicator is a square of the given height, pinned to the left and
				// vertically centred, offset by half the theme spacing.
				var lP = new FrameLayout.LayoutParams(height, height, GravityFlags.Left | GravityFlags.CenterVertical) {LeftMargin = Themes.Spacing/2};
				this.AddProgress(lP);
			}
		}
	}
}
