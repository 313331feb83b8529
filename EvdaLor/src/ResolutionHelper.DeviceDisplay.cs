/*
 * Picks an asset density bucket from the screen's aspect ratio, except for the exact 768 by 1024
 * size, which gets its own bucket.
 */
using Xamarin.Forms;


namespace EvdaLor
{
    public class ResolutionHelper
    {
        #region Public methods
        public AssetDpi GetScreenDpi()
        {
            double width = Device.Display.Width;
            double height = Device.Display.Height;
            System.Diagnostics.Debug.WriteLine(width);
            System.Diagnostics.Debug.WriteLine(height);

            double ratio = width / height;

            // Long side over short side, so orientation doesn't matter: 1080/1920 = 0.5625 becomes
            // 1.78, which passes 1.6 and returns Xxxdpi.
            if (ratio < 1)
            {
                ratio = 1 / ratio;
            }

            // Only this orientation matches; 1024 by 768 goes on to the ratio tests.
            if (width == 768 && height == 1024)
            {
                return AssetDpi.XdpiiPad;
            }
            else if (ratio >= 1920.0 / 1200)
            {
                return AssetDpi.Xxxdpi;
            }
            else if (ratio >= 1280.0 / 800)
            {
                return AssetDpi.Xxdpi;
            }
            else if (ratio >= 800.0 / 480)
            {
                return AssetDpi.Xhdpi;
            }
            else
            {
                return AssetDpi.Xhdpi;
            }
        }
        #endregion

    }
}
