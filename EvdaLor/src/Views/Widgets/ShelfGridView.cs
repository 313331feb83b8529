/*
 * Native grid of IWidget items, tagged with the shelf type it shows; the tag is None unless one is
 * given.
 */
using EvdaLor.Controls.Collections;
using EvdaLor.Services;
using Xamarin.Forms;

namespace EvdaLor.Views.Widgets
{
    class ShelfGridView : NativeGridView<IWidget>
    {
        public ShelfType ShelfType { get; private set; }

        public ShelfGridView() : this(ShelfType.None)
        {}

        public ShelfGridView(ShelfType shelfType)
        {
            ShelfType = shelfType;
        }

    }
}
