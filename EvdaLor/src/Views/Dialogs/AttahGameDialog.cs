/*
 * Holds fixed layout rectangles and a total height for one dialog. The static constructor runs
 * once and scales coordinates from a 586-unit-wide reference layout to the real dialog width,
 * passing most rectangles through Multiply with that factor.
 */
using Xamarin.Forms;
using EvdaLor.Const;

namespace EvdaLor.Views.Dialogs
{
    public static class AttahGameDialog
    {
        public static readonly Rectangle TopMessageBounds;
        public static readonly Rectangle ImageBounds;
        public static readonly Rectangle ErrorMessageBounds;
        public static readonly Rectangle EntryBounds;
        public static readonly Rectangle ConfirmBounds;
        public static readonly Rectangle SeparatorBounds;
        public static readonly Rectangle GotoGameBounds;

        public static readonly double Height;

        static AttahGameDialog()
        {
            // Scale factor from the 586-unit reference layout. For example, if
            // DialogConstatnts.Width were 293, wk would be 0.5 and Height would be 323.5.
            double wk = DialogConstatnts.Width / 586.0;

            Size selectSize = new Size(298, 47);
            Height = 647 * wk;
            TopMessageBounds = new Rectangle(48, 81, 484, 94).Multiply(wk);
            ImageBounds = new Rectangle(48, 186, 484, 183).Multiply(wk);
            // This rectangle is not passed through Multiply. It starts at the already scaled image
            // bottom, spans the full dialog width and scales only its height.
            ErrorMessageBounds = new Rectangle(0, ImageBounds.Bottom, DialogConstatnts.Width, 40 * wk);
            EntryBounds = new Rectangle(new Point(144, 407), selectSize).Multiply(wk);
            ConfirmBounds = new Rectangle(new Point(144, 477), selectSize).Multiply(wk);
            GotoGameBounds = new Rectangle(new Point(144, 563), selectSize).Multiply(wk);
            // Only the position and width are scaled. The height stays at 1, so the separator
            // keeps a one-unit thickness at any size.
            SeparatorBounds = new Rectangle(144 * wk, 538 * wk, 298 * wk, 1);
        }
    }
}
