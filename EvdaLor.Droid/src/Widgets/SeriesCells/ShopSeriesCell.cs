/*
 * Shop shelf tile that is itself the cover image, with the series logo and a dark bottom gradient
 * laid over it. The width and height passed in size both the image and the overlays. The object
 * overload of UpdateData delegates to the IWidget overload, which needs a SeriesWidget and sets
 * the tap command, the small cover and the logo.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Services;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms.Platform.Android;
using Fragment = Android.Support.V4.App.Fragment;

namespace EvdaLor.Droid.Widgets.SeriesCells
{
    internal class ShopSeriesCell : ImageWidget, ICellView<IWidget>, ICellView
    {
        private readonly int width;
        private readonly int height;
        private readonly MyImageViewAsync seriesLogo;
        private readonly View gradient;

        public ShopSeriesCell(Context context, int width, int height) : base(context, width, height, true)
        {
            this.width = width;
            this.height = height;
            seriesLogo = new MyImageViewAsync(context);
            gradient = new View(context);
            gradient.SetBackground(new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[]
            {
                (int) Color.Transparent, (int) Themes.GradientDarkColor
            }));
        }

        public void PopulateLayout()
        {
            // The logo spans the full tile width and 37% of its height, raised one spacing from
            // the bottom.
            InsertViewAboveImage(seriesLogo,
                new FrameLayout.LayoutParams(width, (int) (height*0.37))
                {
                    Gravity = GravityFlags.Bottom,
                    BottomMargin = General.Spacing.ToPixels()
                });
            InsertViewAboveImage(gradient, new FrameLayout.LayoutParams(width, height/2) { Gravity = GravityFlags.Bottom});
        }

        public void UpdateData(object data)
        {
            UpdateData((IWidget) data);
        }

        public void UpdateData(IWidget data)
        {
            // Casts through object to SeriesWidget, so any other IWidget throws
            // InvalidCastException.
            var widget = (SeriesWidget) (object) data;
            Command = widget.NavigateToContentCommand;
            Image = widget.Data.SmallCover;
            widget.Data.Logo.BeginLoadInto(seriesLogo);
        }
    }
}
