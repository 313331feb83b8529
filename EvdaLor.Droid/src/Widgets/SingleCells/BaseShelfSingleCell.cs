/*
 * Lays out a single item on a shelf as a cover with either a name block under it (compact) or an
 * info line under it inside a page-wide cell (non-compact), with optional header space above the
 * cover. All geometry is computed once in dp in the constructor and reused by every measure and
 * layout pass, which report a fixed size. PopulateLayout must be called after construction to add
 * the child views, and subclasses join in through the three Override hooks. Data reaches the cell
 * through UpdateData and the updater, and each listener callback is forwarded to the cover view
 * before the cell updates its own text.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Models;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using FFImageLoading.Extensions;
using Square.Picasso;
using System;
using Xamarin.Forms;
using Point = Xamarin.Forms.Point;
using Rectangle = Xamarin.Forms.Rectangle;
using Size = Xamarin.Forms.Size;
using TextAlignment = Xamarin.Forms.TextAlignment;

namespace EvdaLor.Droid.Widgets.SingleCells
{
  abstract class BaseShelfSingleCell : ViewGroup, ICellView, ISingleWidgetUpdateListener
  {
    protected readonly bool IsCompact;
    protected readonly TextView InSeriesView;

    readonly SingleWidgetUpdater updater;
    readonly CoverView coverView;
    readonly TextView infoView;
    readonly LinearLayout singleNameLayout;

    /// <summary>
    /// Sizes in dp, fixed at construction; OnMeasure converts them to pixels and reports them
    /// whatever the parent asks for.
    /// </summary>
    public readonly double TotalWidth, TotalHeight;
    /// <summary>
    /// CoverHeight and CoverOffset are the cover's height and its vertical offset converted to
    /// pixels.
    /// </summary>
    public readonly int CoverHeight;
    public readonly int CoverOffset;
    protected readonly Point CoverPosition;
    protected readonly Rectangle CoverBounds;
    protected readonly Rectangle HeaderBounds;
    protected readonly Rectangle InfoViewBounds;
    readonly Rectangle singleNameBounds;

    protected double Spacing = General.Spacing;

    protected BaseShelfSingleCell(Context context, double headerHeight, double coverWidth, bool isCompact = true, bool inSubPage = false)
      : base(context)
    {
      updater = new SingleWidgetUpdater(this);

      IsCompact = isCompact;

      coverView = new CoverView(context, coverWidth);
      InSeriesView = new TextView(context)
      {
        Typeface = Themes.Bold,
        Ellipsize = TextUtils.TruncateAt.End,
      };
      InSeriesView.SetTextColor(Themes.DarkFontColor);
      InSeriesView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);
      InSeriesView.SetMaxLines(2);
      InSeriesView.SetLineSpacing(0f, 0.84f);

      infoView = new TextView(context)
      {
        Gravity = GravityFlags.Center,
        Typeface = Themes.Light,
      };
      infoView.SetTextColor(Themes.DarkFontColor);
      infoView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);

      // The cover is pushed down by the header plus one Spacing only when a header exists; for
      // example headerHeight 20 and Spacing 10 put the cover at y 30, while headerHeight 0 puts it
      // at y 0.
      double coverOffset = headerHeight > 0 ? (headerHeight + Spacing) : 0;

      CoverPosition = new Point(0, coverOffset);

      HeaderBounds = new Rectangle(0, 0, coverView.CoverWidth, headerHeight);
      CoverBounds = new Rectangle(CoverPosition, coverView.Size);


      // Compact mode stacks the name and the info line under the cover in a block 2.6 button
      // heights tall, and the cell is exactly as wide as the cover.
      if (isCompact)
      {
        singleNameBounds = new Rectangle(0, CoverBounds.Bottom, coverView.CoverWidth, SmallCover.ButtonHeight * 2.6);

        TotalWidth = coverView.CoverWidth;
        InSeriesView.Gravity = GravityFlags.Center;

        singleNameLayout = new LinearLayout(context) { Orientation = Orientation.Vertical };

        TotalHeight = singleNameBounds.Bottom;
      }
      else
      {
        // Non-compact mode leaves singleNameLayout null and puts only the info line under the
        // cover, while the cell spans the sub-page or root panel width minus one Spacing on each
        // side.
        InfoViewBounds = new Rectangle(0, CoverBounds.Bottom, coverView.CoverWidth, SmallCover.ButtonHeight);
        TotalWidth = (inSubPage ? SubPage.Width : RootPage.PanelWidth) - (2 * Spacing);
        InSeriesView.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
        TotalHeight = InfoViewBounds.Bottom;
      }

      CoverHeight = coverView.CoverHeight.ToPixels();
      CoverOffset = coverOffset.ToPixels();

      SetClipChildren(false);
      SetClipToPadding(false);
    }

    /// <summary>
    /// Kept out of the constructor because subclass views are created in subclass constructor
    /// bodies, which run after this base constructor; adding them earlier would add nulls.
    /// </summary>
    public void PopulateLayout()
    {
      AddView(coverView);

      if (IsCompact)
      {
        singleNameLayout.AddView(InSeriesView);
        singleNameLayout.AddView(infoView);
        AddView(singleNameLayout);
      }
      else
      {
        AddView(infoView);
      }

      AddViewsOverride();
    }

    /// <summary>
    /// Expects a SingleWidget; any other type fails the cast with an InvalidCastException.
    /// </summary>
    public void UpdateData(object data)
    {
      updater.SetData((SingleWidget)data);
    }

    public virtual void OnWigetChanged(SingleWidget widget)
    {
      coverView.OnWigetChanged(widget);

      // The compact block shows the item name, while the non-compact cell shows the series name in
      // the details column a subclass provides.
      InSeriesView.Text = IsCompact
        ? widget.Data.Name
        : widget.InSeriesName;
    }

    public virtual void OnSingleChanged(DataModel.Single single)
    {
      coverView.OnSingleChanged(single);
    }

    public virtual void OnRatingChanged(RatingData rating)
    {
      coverView.OnRatingChanged(rating);
    }

    public virtual void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
    {
      coverView.OnPriceChanged(inApp, isNew, isPurchased, widget);

      // infoView is shared by price and reading progress, so whichever of OnPriceChanged and
      // OnReadingStateChanged runs last decides its text; a purchased item keeps the previous text
      // here.
      if (!isPurchased)
        infoView.Text = inApp.Price;
    }

    public virtual void OnPurchasedChanged(PurchasedSingle pSingle)
    {
      coverView.OnPurchasedChanged(pSingle);
    }

    public virtual void OnReadingStateChanged(ReadingState readingState)
    {
      coverView.OnReadingStateChanged(readingState);
      infoView.Text = Converters.ReadingProgressConverter.Convert(readingState);
    }

    public virtual void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
    {
      coverView.OnDownloadChanged(reporter, widget);
    }

    public void OnProcessingStateChanged(bool isProcessing)
    {
      coverView.OnProcessingStateChanged(isProcessing);
    }


    protected override void OnLayout(bool changed, int l, int t, int r, int b)
    {
      coverView.Layout(CoverBounds);

      if (IsCompact)
      {
        singleNameLayout.Layout(singleNameBounds);
      }
      else
      {
        infoView.Layout(InfoViewBounds);
      }

      OnLayoutOverride(changed, l, t, r, b);
    }

    /// <summary>
    /// Sealed so every subclass keeps the fixed size; subclasses measure extra children in
    /// OnMeasureOverride before the size is set.
    /// </summary>
    protected sealed override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
      coverView.Measure(CoverBounds);

      if (IsCompact)
      {
        singleNameLayout.Measure(singleNameBounds);
      }
      else
      {
        infoView.Measure(InfoViewBounds);
      }

      OnMeasureOverride(widthMeasureSpec, heightMeasureSpec);

      SetMeasuredDimension(TotalWidth.ToPixels(), TotalHeight.ToPixels());
    }

    protected virtual void OnLayoutOverride(bool changed, int l, int t, int r, int b)
    {
    }

    protected virtual void OnMeasureOverride(int widthMeasureSpec, int heightMeasureSpec)
    {
    }

    protected virtual void AddViewsOverride()
    {
    }

    /// <summary>
    /// The updater is disposed only on an explicit dispose, after the base view has been released.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      if (disposing)
        updater.Dispose();
    }
  }
}
