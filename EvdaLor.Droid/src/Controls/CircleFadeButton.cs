/*
 * Gives a command button a background that is empty at rest and paints a filled pill shape in one
 * color while pressed. The button passes its state to the private drawable. OnStateChange tracks
 * the pressed flag and asks for a redraw only when that flag flips, and Draw reads the flag.
 */
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace EvdaLor.Droid.Controls
{
    class CircleFadeButton : CommandButton
    {
        public CircleFadeButton(Context context) : base(context)
        {
            SetBackgroundDrawable(new ButtonDrawable(Themes.FadeWhiteColor));
        }

        /// <summary>
        /// Replaces the whole background drawable with a new one, so the pressed flag starts over
        /// as not pressed.
        /// </summary>
        public void SetPressedColor(Color pressedColor)
        {
            SetBackgroundDrawable(new ButtonDrawable(pressedColor));
        }

        private class ButtonDrawable : Drawable
        {
            private readonly Paint pressed;
            private bool isPressed;

            public ButtonDrawable(Color pressedColor)
            {
                pressed = new Paint {Color = pressedColor};
                pressed.SetStyle(Android.Graphics.Paint.Style.Fill);
            }

            public override bool IsStateful => true;

            public override int Opacity => 0;

            public override void Draw(Canvas canvas)
            {
                if (isPressed)
                {
                    var width = Bounds.Width();
                    var height = Bounds.Height();
                    // Radii of half the width and half the height round the ends fully: a 100 by
                    // 100 button gets a circle, a 200 by 80 one a capsule.
                    canvas.DrawRoundRect(new RectF(0f, 0f, width, height), width / 2f, height / 2f, pressed);
                }
            }

            public override void SetAlpha(int alpha)
            {
            }

            public override void SetColorFilter(ColorFilter colorFilter)
            {
            }

            protected override bool OnStateChange(int[] state)
            {
                var wasPressed = isPressed;
                isPressed = state.Contains(Android.Resource.Attribute.StatePressed);
                if (isPressed == wasPressed)
                {
                    return false;
                }

                InvalidateSelf();
                return true;
            }
        }
    }
}
