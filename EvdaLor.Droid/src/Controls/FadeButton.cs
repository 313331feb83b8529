/*
 * A text button that is transparent at rest and shows Themes.FadeWhiteColor while pressed, unless
 * SetPressedColor sets another color.
 */
using Android.Content;
using Android.Graphics;

namespace EvdaLor.Droid.Controls
{
    class FadeButton : TextButton
    {
        public FadeButton(Context context) : base(context)
        {
            SetVisualStyle(Color.Transparent, Themes.FadeWhiteColor);
        }

        public void SetPressedColor(Color pressedColor)
        {
            SetVisualStyle(Color.Transparent, pressedColor);
        }
    }
}
