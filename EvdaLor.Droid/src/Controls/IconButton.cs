/*
 * Lays an image over a full-size TextButton inside a frame and forwards command, parameter and
 * colors to that button. The button supplies the press behavior and the image only decorates it.
 */
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace EvdaLor.Droid.Controls
{
    class IconButton : FrameLayout
    {
        private readonly TextButton button;
        private readonly ImageView image;

        public IconButton(Context context) : base(context)
        {
            button = new TextButton(context);
            image = new ImageView(context);
            image.SetScaleType(ImageView.ScaleType.FitCenter);

            AddView(button, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
            // Added second, the image is drawn above the button; it fills the frame and its
            // picture is fitted to the center.
            AddView(image, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent, GravityFlags.Center));
        }

        public void SetVisualStyle(Color mainColor, Color pressedColor)
        {
            button.SetVisualStyle(mainColor, pressedColor);
        }

        public void SetImageResource(int resourceId)
        {
            image.SetImageResource(resourceId);
        }

        public ICommand Command
        {
            get { return button.Command; }
            set { button.Command = value; }
        }

        public object CommandParameter
        {
            get { return button.CommandParameter; }
            set { button.CommandParameter = value; }
        }

        /// <summary>
        /// Padding shrinks only the image's area; the button underneath keeps the full size.
        /// </summary>
        public void SetImagePadding(int left, int top, int right, int bottom)
        {
            image.SetPadding(left, top, right, bottom);
        }
    }
}
