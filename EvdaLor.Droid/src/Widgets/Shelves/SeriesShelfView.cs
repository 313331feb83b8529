/*
 * A vertical panel with a header row, holding a title and a "show all" button, above the series
 * shelf and its arrow overlay. The constructor creates the child views and styles the title.
 * PopulateLayout assembles them and, on devices other than phones, adds a bordered background and
 * side margins to the shelf. UpdateData passes the list straight to the shelf.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.Services;
using GravityFlags = Android.Views.GravityFlags;

namespace EvdaLor.Droid.Widgets.Shelves
{
	sealed class SeriesShelfView : LinearLayout, EvdaLor.Droid.Renderers.NativeCollections.ICellView
	{
		readonly SeriesRecyclerView shelfView;
		readonly FrameLayout headerView;
		readonly WithArrowButton showAllView;
		readonly TextView titleView;
		readonly FrameLayout shelfArea;

		public SeriesShelfView(Context context, ICommand navigateToSeriesPageCommand) : base(context)
		{
			shelfView = new SeriesRecyclerView(context);
			headerView = new FrameLayout(context);
			titleView = new TextView(Context) { Typeface = Themes.Bold, Text = AppResources.SeriesBubble };
			showAllView = new WithArrowButton(Context) { Text = AppResources.ShowAll, Command = navigateToSeriesPageCommand };
			shelfArea = new FrameLayout(context);
			titleView.SetTextSize(ComplexUnitType.Dip, (float)Const.Fonts.ExtraLargeFontSize);
			titleView.SetTextColor(Themes.GreyFontColor);
			Orientation = Orientation.Vertical;
		}

		public void PopulateLayout()
		{
			if (!App.DeviceInfo.IsPhone)
			{
				// The bordered background is drawn with a one-dp line.
				SetBackgroundDrawable(UIExtensions.GetBordeDrawable(Themes.AccordionHeaderColor, Themes.ReviewBackColor, FFImageLoading.Extensions.UnitsExtensions.DpToPixels(1)));
				// Both -1 values mean match-parent, so the shelf fills its area except for the
				// side margins.
				shelfView.LayoutParameters = new FrameLayout.LayoutParams(-1, -1, GravityFlags.Fill)
				{
					LeftMargin = Themes.Spacing,
					RightMargin = Themes.Spacing,
				};
			}
			headerView.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, 0);
			headerView.AddView(titleView, new FrameLayout.LayoutParams(-1, -2) { Gravity = GravityFlags.Left | GravityFlags.Center });
			headerView.AddView(showAllView);
			AddView(headerView, new FrameLayout.LayoutParams(-1, -2));
			shelfArea.AddView(shelfView);
			// The arrows are added after the shelf, so they lie on top of it.
			shelfArea.AddView(new ArrowsWiget(Context));
			AddView(shelfArea, -1, -2);
		}

		public void UpdateData(object data)
		{
			// The data must be an IList<IWidget>, because the cast throws otherwise.
			shelfView.Items = (IList<IWidget>)data;
		}

	}
}
