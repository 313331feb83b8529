/*
 * Builds a standalone compact cell that stacks a cover, the item name and an info line vertically,
 * sized so that three cells and four spacings fill a sub-page. Each data change arrives through
 * UpdateData and the updater, and each callback is passed on to the cover view. The cell then
 * shows the name below the cover and either the price or the reading progress in the info line.
 * PopulateLayout must run after construction to set the vertical orientation and add the three
 * views.
 */
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Models;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using FFImageLoading;
using FFImageLoading.Extensions;
using FFImageLoading.Views;
using FFImageLoading.Work;
using Xamarin.Forms;

using Point = Xamarin.Forms.Point;
using Rectangle = Xamarin.Forms.Rectangle;
using Xamarin.Forms.Platform.Android;
using EvdaLor.Localization;
using Square.Picasso;

namespace EvdaLor.Droid.Widgets.SingleCells
{
  class CompactSingleCell : LinearLayout, ICellView, ISingleWidgetUpdateListener
  {
    public readonly int WidgetWidth;

    readonly CoverView coverView;
    readonly TextView inSeriesView;
    readonly TextView infoView;
    readonly SingleWidgetUpdater updater;

    public CompactSingleCell(Context context)
      : base(context)
    {
      // Pixel width for three cells across with four spacings; for example a 360 dp sub-page and
      // Spacing 10 give (360 - 40) / 3 ≈ 106.7 dp before conversion to pixels.
      WidgetWidth = ((SubPage.Width - General.Spacing * 4) / 3).ToPixels();
      updater = new SingleWidgetUpdater(this);

      // Passing an int selects the CoverView constructor that takes pixels and converts them back
      // to dp.
      coverView = new CoverView(context, WidgetWidth);
      inSeriesView = new TextView(context)
      {
        Typeface = Themes.Bold,
        Gravity = GravityFlags.Center,
        Ellipsize = TextUtils.TruncateAt.End,
      };
      inSeriesView.SetTextColor(Themes.DarkFontColor);
      inSeriesView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
      inSeriesView.SetMaxLines(2);
      inSeriesView.SetLineSpacing(0f, 0.84f);

      infoView = new TextView(context)
      {
        Gravity = GravityFlags.Center,
        Typeface = Themes.Light,
      };
      infoView.SetTextColor(Themes.DarkFontColor);
      infoView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);

      SetClipChildren(false);
      SetClipToPadding(false);
    }

    public void PopulateLayout()
    {
      // Orientation is set here together with the child order, so a cell that is constructed but
      // never populated has no children.
      Orientation = Orientation.Vertical;
      AddView(coverView);
      AddView(inSeriesView);
      AddView(infoView);
    }

    public void UpdateData(object data)
    {
      updater.SetData((SingleWidget)data);
    }

    public void OnWigetChanged(SingleWidget widget)
    {
      coverView.OnWigetChanged(widget);

      inSeriesView.Text = widget.Data.Name;
    }

    public void OnSingleChanged(DataModel.Single single)
    {
      coverView.OnSingleChanged(single);
    }

    public void OnRatingChanged(RatingData rating)
    {
      coverView.OnRatingChanged(rating);
    }

    public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
    {
      coverView.OnPriceChanged(inApp, isNew, isPurchased, widget);

      // A purchased item keeps the previous info text, and a later reading-state change replaces
      // the price with progress text.
      if (!isPurchased)
        infoView.Text = inApp.Price;
    }

    public void OnPurchasedChanged(PurchasedSingle pSingle)
    {
      coverView.OnPurchasedChanged(pSingle);
    }

    public void OnReadingStateChanged(ReadingState readingState)
    {
      coverView.OnReadingStateChanged(readingState);
      infoView.Text = Converters.ReadingProgressConverter.Convert(readingState);
    }

    public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
    {
      coverView.OnDownloadChanged(reporter, widget);
    }

    public void OnProcessingStateChanged(bool isProcessing)
    {
      coverView.OnProcessingStateChanged(isProcessing);
    }

    protected override void Dispose(bool disposing)
    {
      // The updater is disposed on both the explicit and the finalizer path, before the base view
      // is released.
      updater.Dispose();
      base.Dispose(disposing);
    }
  }
}
