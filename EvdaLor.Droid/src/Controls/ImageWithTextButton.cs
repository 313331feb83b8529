/*
 * Shows text in a fade button with a bitmap drawn in place of its first or last character, and
 * sets the text color.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;

namespace EvdaLor.Droid.Controls
{
    sealed class ImageWithTextButton : FadeButton
    {
        private readonly Context context;

        public ImageWithTextButton(Context context) : base(context)
        {
            this.context = context;
            Gravity = GravityFlags.CenterVertical;
            SetPadding(0, 0, 0, 0);
        }

        public void SetState(string text, Color color, Bitmap bitmap, bool start = true)
        {
            // text needs at least one character, because the image covers the character at index 0
            // or at Length - 1; for "xSave" with start true, the x is shown as the bitmap.
            var span = new ImageSpan(context, bitmap);

            var spannable = new SpannableString(text);
            if (start)
            {
                spannable.SetSpan(span, 0, 1, (SpanTypes) 0);
            }
            else
            {
                spannable.SetSpan(span, text.Length - 1, text.Length, (SpanTypes) 0);
            }
            SetTextColor(color);
            TextFormatted = spannable;
        }
    }
}
