/*
 * Renders the tablet library page as two native list columns. Cell factories are registered by
 * template key for the right column, and a smaller set is registered for the left, with a template
 * selector per column choosing the key. A no-content panel sits on top of both lists. It is
 * created the first time a view model arrives and bound to that model's shop command, and it
 * trades visibility with the lists whenever HasContent is reported. Rows in the right column are
 * spaced by an item decoration that leaves series headers and series cells flush.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvdaLor.Droid.Renderers.NativeViews;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Droid.Widgets.SeriesCells;
using EvdaLor.Views.Main.Tablet;
using Xamarin.Forms.Platform.Android;
using Android.Support.V7.Widget;
using EvdaLor.ViewModels.Main;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using FFImageLoading.Extensions;
using EvdaLor.Droid.Infrastructure;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Main.Tablet.TabletLibraryPageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.TabletLibraryPageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
	internal class TabletLibraryPageRenderer : TabletComplexPageView<LibraryViewModel>
	{
		#region Overrides

		/// <summary>
		/// The four shelf keys all build the same ShelfWigetView. The two fake-row keys differ: one
		/// is a one-unit space view from Themes, the other a panel-wide bordered strip.
		/// </summary>
		protected override ViewProvider CreateViewProvider(Context context)
		{
			var viewHolderSelector = new TabletLibraryPageTemplateSelector();
			var viewProvider = new ViewProvider(viewHolderSelector);

			viewProvider.RegisterView("FakeRowTemplate", ctx => Themes.GetSpaceView(ctx, 1));
			viewProvider.RegisterView("FeaturedTemplate", ctx => new FeaturedWigetView(ctx));
			viewProvider.RegisterView("ShelfReadingNowCompactTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfReadingNowDetailsTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfVisionsCompactTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfVisionsDetailsTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("SeriesHeaderTemplate", ctx => new SeriesHeader(ctx));
			viewProvider.RegisterView("TwoSeriesTemplate", ctx => new LibrarySeriesTableCell(ctx));
			viewProvider.RegisterView("OneSeriesTemplate", ctx => new LibraryExpandedTabletSeriesCell(ctx));
			viewProvider.RegisterView("BorderedFakeRowTemplate", ctx => new BorderedFakeRow(ctx));

			return viewProvider;
		}

		/// <summary>
		/// Every right-column row except the series header and series cells gets Themes.Spacing
		/// below it.
		/// </summary>
		protected override RecyclerView.ItemDecoration CreateRightColumnItemDecoration()
		{
			return new RightColumnItemsDecoration(Themes.Spacing);
		}

		/// <summary>
		/// The left column registers only four of the right column's keys: the fake row, the
		/// featured block and the two reading-now shelves.
		/// </summary>
		protected override ViewProvider CreateLeftViewProvider(Context context)
		{
			var viewHolderSelector = new TabletLibraryPageLeftTemplateSelector();
			var viewProvider = new ViewProvider(viewHolderSelector);

			viewProvider.RegisterView("FakeRowTemplate", ctx => Themes.GetSpaceView(ctx, 1));
			viewProvider.RegisterView("FeaturedTemplate", ctx => new FeaturedWigetView(ctx));
			viewProvider.RegisterView("ShelfReadingNowCompactTemplate", ctx => new ShelfWigetView(ctx));
			viewProvider.RegisterView("ShelfReadingNowDetailsTemplate", ctx => new ShelfWigetView(ctx));

			return viewProvider;
		}

		/// <summary>
		/// Runs before any HasContent notification handled here, so it is where the panel is
		/// created. The panel starts invisible and is centred in Control at its own size, so
		/// nothing flashes before UpdateContentState picks a state.
		/// </summary>
		protected override void OnViewModelChangedOverride(LibraryViewModel oldValue, LibraryViewModel newValue)
		{
			if (noContentView == null)
			{
				noContentView = new NoContentView(Context);
				noContentView.Visibility = ViewStates.Invisible;
				Control.AddView(noContentView, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Center));
			}

			// A null view model clears the command, and HasContent is then treated as false, so
			// the no-content panel is shown.
			noContentView.GotoShopCommand = newValue?.GotoShopCommand;
			UpdateContentState(newValue?.HasContent ?? false);
		}

		protected override void OnViewModelPropertyChangedOverride(LibraryViewModel viewModel, string propertyName)
		{
			// Every other property change is ignored. Only HasContent moves the lists and the
			// panel.
			if (propertyName != "HasContent")
				return;

			UpdateContentState(viewModel.HasContent);
		}

		/// <summary>
		/// Relies on noContentView already existing, which OnViewModelChangedOverride ensures.
		/// Control is made visible in both branches, and only the lists and the panel swap.
		/// </summary>
		void UpdateContentState(bool hasContent)
		{
			if (hasContent)
			{
				Control.Visibility = ViewStates.Visible;
				SetListVisibility(ViewStates.Visible);
				noContentView.Visibility = ViewStates.Invisible;
				return;
			}

			Control.Visibility = ViewStates.Visible;
			SetListVisibility(ViewStates.Invisible);
			noContentView.Visibility = ViewStates.Visible;
		}

		void SetListVisibility(ViewStates state)
		{
			// Only swaps Visible and Invisible, so a column the layout made Gone stays Gone.
			var from = state == ViewStates.Visible ? ViewStates.Invisible : ViewStates.Visible;
			// The panel is itself a child of Control, so it is skipped here. Otherwise hiding the
			// lists would also hide the panel. For example, state Invisible gives from Visible, so
			// Visible lists turn Invisible while a Gone column is left untouched.
			for (int i = 0; i < Control.ChildCount; i++)
			{
				var child = Control.GetChildAt(i);
				if (child != noContentView && child.Visibility == from)
					child.Visibility = state;
			}
		}
		#endregion

		#region Components

		NoContentView noContentView;
		#endregion

		#region Subclass

		/// <summary>
		/// Adds bottom spacing to each right-column row except the series header and the series
		/// cells, which stack flush so their borders join up.
		/// </summary>
		class RightColumnItemsDecoration : RecyclerView.ItemDecoration
		{
			readonly int rowSpacing;

			public RightColumnItemsDecoration(int rowSpacing)
			{
				this.rowSpacing = rowSpacing;
			}

			public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
			{
				if (view is SeriesHeader)
					return;
				
				if (view is LibrarySeriesTableCell || view is LibraryExpandedTabletSeriesCell)
					return;
				
				outRect.Bottom = rowSpacing;
			}
		}

		/// <summary>
		/// A separator strip the width of the panel and 1 dp tall, filled with the accordion header
		/// colour.
		/// </summary>
		class BorderedFakeRow : View
		{
			public BorderedFakeRow(Context context) : base(context)
			{
				LayoutParameters = new ViewGroup.LayoutParams(Const.RootPage.PanelWidth.ToPixels(), 1d.ToPixels());
				SetBackgroundColor(Themes.AccordionHeaderColor);
			}
		}

		/// <summary>
		/// Heading row above the series list. Its border is drawn on the left, top and right only,
		/// so it opens onto the series cells below.
		/// </summary>
		class SeriesHeader : TextView
		{
			public SeriesHeader(Context context) : base(context)
			{
				Text = Localization.AppResources.MySeries;
				Typeface = Themes.Bold;
				Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
				SetTextSize(Android.Util.ComplexUnitType.Dip, (float)Const.Fonts.ExtraLargeFontSize);
				SetTextColor(Themes.GreyFontColor);
				// The minimum height and width keep the header at least shelf-header tall and
				// panel wide even with short text.
				SetMinimumHeight(Const.Shelf.HeaderHeight.ToPixels());
				SetMinimumWidth(Const.RootPage.PanelWidth.ToPixels());
				SetBackgroundDrawable(UIExtensions.GetBordeDrawable(Themes.AccordionHeaderColor, Themes.ReviewBackColor, 1.DpToPixels(), BorderType.LeftTopRight));
				SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
			}
		}
		#endregion
	}
}
