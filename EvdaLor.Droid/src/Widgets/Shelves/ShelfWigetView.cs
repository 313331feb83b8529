/*
 * Shelf section: a header with a title and a show-all button above a horizontally scrolling shelf
 * with an arrows overlay. The header view, the arrows widget and their layout params are handed to
 * ShelfRecyclerView at construction, so the recycler works on the same objects that PopulateLayout
 * later places. UpdateData fills the header from a ShelfWidget and passes the widget on to the
 * recycler.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using FFImageLoading.Extensions;
using Orientation = Android.Widget.Orientation;

namespace EvdaLor.Droid.Widgets.Shelves
{
    internal sealed class ShelfWigetView : LinearLayout, ICellView
    {
        private readonly ShelfRecyclerView shelfView;
        private readonly FrameLayout headerView;
        private readonly Controls.WithArrowButton showAllView;
        private readonly FrameLayout shelfArea;
        private readonly ArrowsWiget arrowsWiget;
        private readonly FrameLayout.LayoutParams arrowParams;
        private readonly TextView titleView;

        public ShelfWigetView(Context context, bool inSubPage = false) : base(context)
        {
            headerView = new FrameLayout(context);
            shelfArea = new FrameLayout(context);
            arrowsWiget = new ArrowsWiget(context);
            // This single instance goes to the recycler and is used again when the arrows are
            // added to shelfArea, so both hold the same params object.
            arrowParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent);
            shelfView = new ShelfRecyclerView(context, headerView, arrowParams, arrowsWiget, inSubPage);
            titleView = new TextView(Context) {Typeface = Themes.Bold};
            showAllView = new Controls.WithArrowButton(Context) {Text = Localization.AppResources.ShowAll};
            Orientation = Orientation.Vertical;
            // Lets child views draw outside this view's bounds.
            SetClipChildren(false);
        }

        public void PopulateLayout()
        {
            // On devices other than phones, the section gets a border and the shelf is inset by
            // one spacing on each side.
            if (!App.DeviceInfo.IsPhone)
            {
                SetBackgroundDrawable(UIExtensions.GetBordeDrawable(Themes.AccordionHeaderColor,
                    Themes.ReviewBackColor, 1.DpToPixels()));
                shelfView.LayoutParameters = new FrameLayout.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, GravityFlags.Fill)
                    {
                        LeftMargin = Themes.Spacing,
                        RightMargin = Themes.Spacing
                    };
            }

            titleView.SetTextSize(ComplexUnitType.Dip, (float) Const.Fonts.ExtraLargeFontSize);
            titleView.SetTextColor(Themes.GreyFontColor);
            headerView.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, 0);
            headerView.AddView(titleView);
            headerView.AddView(showAllView);

            // The arrows are added after the shelf, so they are drawn over it.
            shelfArea.AddView(shelfView);
            shelfArea.AddView(arrowsWiget, arrowParams);

            AddView(headerView, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent));
            AddView(shelfArea);
        }

        public void UpdateData(object data)
        {
            // The data must be a ShelfWidget; any other type throws on the cast.
            var shelfWidget = (ViewModels.Widgets.ShelfWidget) data;
            titleView.Text = shelfWidget.Title;
            showAllView.Command = shelfWidget.NavigateToContentCommand;
            shelfView.SetShelf(shelfWidget);
        }
    }
}
