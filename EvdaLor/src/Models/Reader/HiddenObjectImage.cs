/*
 * Wraps a native image together with the hidden object it shows, if any. Without an object, as for
 * a page background, it sits at the default rectangle and is always drawn.
 */
using EvdaLor.DataModel;
using EvdaLor.Models.Reader.ComicsMath;

namespace EvdaLor.Models.Reader
{
    public class HiddenObjectImage<T> : IImage<T>
    {
        private readonly HiddenObject hiddenObject;

        public T NativeImage { get; }

        public HiddenObjectImage(T image, HiddenObject hiddenObject = null)
        {
            this.hiddenObject = hiddenObject;
            NativeImage = image;
        }

        public Rectangle RelativePosition => hiddenObject?.InCanvasRectangle ?? Rectangle.Default;
        public bool NeedDraw => hiddenObject?.WasFound != true;
    }
}
