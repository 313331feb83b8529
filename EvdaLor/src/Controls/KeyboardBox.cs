/*
 * A transparent box view that starts at a near-zero height and exposes an Overlap value with
 * change notification.
 */
#region Using Directives

using System;

using Xamarin.Forms;

#endregion

namespace EvdaLor.Controls
{
    public class KeyboardBox : BoxView
    {
        public const float NoKeyboardHeight = 0.001f;
        private double overlap;

        public bool ModifyHeight { get; set; } = true;

        public KeyboardBox()
        {
            HeightRequest = NoKeyboardHeight;
            BackgroundColor = Color.Transparent;
        }

        public double Overlap
        {
            get { return overlap; }
            set
            {
                // Changes smaller than 0.001 are ignored, so tiny differences raise no
                // PropertyChanged event.
                if (Math.Abs (overlap - value) < 0.001) {
                    return;
                }
                overlap = value;
                OnPropertyChanged ();
            }
        }
    }
}
