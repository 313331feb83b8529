/*
 * Builds the cover block used by the shelf cells: the cover image with download, new and discount
 * overlays, and a button row under it with a read/buy button and a processing spinner. One public
 * constructor takes a width in dp and the other a width in pixels. Both derive the same sizes and
 * then build the child views in pixels in FillViews. The ISingleWidgetUpdateListener callbacks set
 * the image, the badges and the button's label, colour and command. Some callbacks have no effect
 * on the cover.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.Models;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Widgets;
using FFImageLoading;
using FFImageLoading.Extensions;
using Xamarin.Forms;

using ProgressBar = Android.Widget.ProgressBar;
using Size = Xamarin.Forms.Size;

namespace EvdaLor.Droid.Widgets.SingleCells
{
  sealed class CoverView : LinearLayout, ISingleWidgetUpdateListener
  {
    readonly ImageWidget coverView;
    readonly ImageView newIconView;
    readonly MyImageViewAsync discountView;
    readonly TextButton readBuyButtonView;
    readonly SingleDownloadView downloadView;
    readonly FrameLayout buttonLayout;
    readonly ProgressBar processingView;

    public readonly double CoverWidth, CoverHeight, ImageHeight;
    public readonly Size Size;

    /// <summary>
    /// Width is in dp; the block's height is the image height (width times SingleRatio) plus one
    /// button height.
    /// </summary>
    public CoverView(Context context, double width)
      : this(context)
    {
      CoverWidth = width;
      CoverHeight = CoverWidth * SmallCover.SingleRatio + SmallCover.ButtonHeight;
      ImageHeight = CoverWidth * SmallCover.SingleRatio;
      Size = new Size(CoverWidth, CoverHeight);
      coverView.SetDownsamplePt(CoverWidth.ToPixels(), ImageHeight.ToPixels());
      FillViews(width.ToPixels());
    }

    /// <summary>
    /// Width is in pixels, converted to dp for the public sizes and used as-is for FillViews.
    /// </summary>
    public CoverView(Context context, int width)
      : this(context)
    {
      CoverWidth = width.PixelsToDp();
      CoverHeight = CoverWidth * SmallCover.SingleRatio + SmallCover.ButtonHeight;
      ImageHeight = CoverWidth * SmallCover.SingleRatio;
      Size = new Size(CoverWidth, CoverHeight);
      coverView.SetDownsamplePt(CoverWidth.ToPixels(), ImageHeight.ToPixels());
      FillViews(width);
    }

    CoverView(Context context)
      : base(context)
    {
      coverView = new ImageWidget(context);
      readBuyButtonView = new TextButton(context);
      downloadView = new SingleDownloadView(context);
      newIconView = new ImageView(context)
      {
        Visibility = ViewStates.Gone,
      };
      newIconView.SetImageResource(Resource.Drawable.new_label);

      discountView = new MyImageViewAsync(context)
      {
        Visibility = ViewStates.Gone,
      };

      buttonLayout = new FrameLayout(context);
      processingView = new ProgressBar(context) { Visibility = ViewStates.Gone };

      readBuyButtonView = new TextButton(context)
      {
        Typeface = Themes.Bold,
        Gravity = GravityFlags.Center,
      };
      readBuyButtonView.SetTextColor(Themes.WhiteFontColor);
      readBuyButtonView.SetTextSize(ComplexUnitType.Dip, Fonts.MediumFontSize);

      // Clipping is turned off so the badges that negative margins push past the image edges can
      // still be drawn.
      this.SetClipChildren(false);
      this.SetClipToPadding(false);
    }

    void FillViews(int width)
    {
      // Sizes come from the pixel width; for example width 307 px gives a new badge of 172 x 171
      // px with a 6 px offset, and a discount badge of 133 x 66 px with a 7 px offset.
      int height = (int)(SmallCover.SingleRatio * width);

      int newSizeWidth = (int)(width * 172 / 307d);
      int newSizeHeight = (int)(newSizeWidth * 193 / 194d);
      int newOffset = (int)(width * 7 / 194d * 172 / 307d);

      int discWidth = (int)((width * 133) / 307d);
      int discHeight = (int)(discWidth * 66 / 133d);
      int discOffset = (int)(width * 7 / 133d * 133 / 307d);

      Orientation = Orientation.Vertical;
      SetMinimumWidth(width);

      // The download overlay takes four fifths of the width and a third of the image height, inset
      // a tenth of the width from the left and two fifths of the height from the top.
      coverView.AddView(downloadView, new FrameLayout.LayoutParams(width * 4 / 5, height / 3)
      {
        LeftMargin = width / 10,
        TopMargin = height * 2 / 5
      });
      // Negative margins push the new badge past the image's top-right corner by newOffset.
      coverView.InsertViewAboveImage(newIconView, new FrameLayout.LayoutParams(newSizeWidth, newSizeHeight, GravityFlags.Right | GravityFlags.Top)
      {
        TopMargin = -newOffset,
        RightMargin = -newOffset
      });
      // The discount badge sits at the bottom-left, lifted by three fifths of its height and
      // pushed left past the edge by discOffset.
      coverView.InsertViewAboveImage(discountView, new FrameLayout.LayoutParams(discWidth, discHeight, GravityFlags.Left | GravityFlags.Bottom)
      {
        BottomMargin = discHeight * 3 / 5,
        LeftMargin = -discOffset,
      });

      // The button fills the row, and the spinner is a square as tall as the row, drawn over the
      // button's left end.
      buttonLayout.AddView(readBuyButtonView, width, SmallCover.ButtonHeight.ToPixels());
      buttonLayout.AddView(processingView, new FrameLayout.LayoutParams(SmallCover.ButtonHeight.ToPixels(), SmallCover.ButtonHeight.ToPixels(), GravityFlags.Left | GravityFlags.CenterVertical)
      {
        LeftMargin = Themes.Spacing / 2
      });

      AddView(coverView, width, height);
      AddView(buttonLayout, width, SmallCover.ButtonHeight.ToPixels());
    }

    public void OnWigetChanged(SingleWidget widget)
    {
      // Binding hides the download view; it becomes visible again only when OnDownloadChanged
      // reports ShowControl.
      coverView.Command = widget.NavigateToContentCommand;
      downloadView.Bind(widget);
      downloadView.Visibility = ViewStates.Gone;
    }

    public void OnSingleChanged(Single single)
    {
      coverView.Image = single.SmallCover;
      // The action button is not changed here; OnPriceChanged and OnDownloadChanged set it.
      newIconView.Visibility = single.IsNovel ? ViewStates.Visible : ViewStates.Gone;
      //buttons are updated by "OnPriceChanged"
    }

    public void OnPriceChanged(InApp inApp, bool isNew, bool isPurchased, SingleWidget widget)
    {
      if (!isPurchased)
      {
        // An unpurchased item shows a green Free or Buy button wired to the buy command and
        // enabled only if the in-app item allows it.
        readBuyButtonView.Enabled = inApp.IsEnabled;
        readBuyButtonView.Text = inApp.IsFree ? AppResources.Free : AppResources.Buy;
        readBuyButtonView.SetVisualStyle(Themes.GreenNormalColor, Themes.GreenPressedColor);
        readBuyButtonView.Command = widget.BuyCommand;
      }
      else
      {
        // A purchased item only switches to the blue style and is always enabled; its label and
        // command stay as OnDownloadChanged last set them.
        readBuyButtonView.Enabled = true;
        readBuyButtonView.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
      }

      // If inApp is free - show special image instead of sale path
      if (inApp.IsFree)
      {
        FFImageLoadingExtensions.LoadImage("ico_ribbon_discount_free.png", true, 250)
                .Into(discountView);
        // The icon URL branch below also makes the badge visible.
        discountView.Visibility = ViewStates.Visible;
      }
      else if (string.IsNullOrWhiteSpace(inApp.IconImageUrl))
      {
        // With no icon URL and a non-free item, the discount badge is hidden.
        discountView.Visibility = ViewStates.Gone;
      }
      else
      {
        FFImageLoadingExtensions.LoadImage(inApp.IconImageUrl, true, 250)
                .Into(discountView);
        discountView.Visibility = ViewStates.Visible;
      }
    }

    public void OnDownloadChanged(ProgressReporter reporter, SingleWidget widget)
    {
      // The download overlay follows ShowControl, and the reporter's state is passed on to it.
      downloadView.Visibility = reporter.ShowControl ? ViewStates.Visible : ViewStates.Gone;
        downloadView.UpdateState(reporter);

        if (reporter.State == ProgressState.Complete)
        {
            // In either state the button gets the read command and Read label, so whichever of
            // OnPriceChanged and OnDownloadChanged runs last decides the button.
            readBuyButtonView.Command = widget.ReadCommand;
            readBuyButtonView.Text = AppResources.Read;
        }
        else
        {
            readBuyButtonView.Command = widget.ReadCommand;
            readBuyButtonView.Text = AppResources.Read;
        }
    }

    public void OnProcessingStateChanged(bool isProcessing)
    {
        processingView.Visibility = isProcessing ? ViewStates.Visible : ViewStates.Gone;
    }

    /// <summary>
    /// Purchase, reading state and rating do not change the cover; the owning cells show reading
    /// progress in their own info line.
    /// </summary>
    public void OnPurchasedChanged(PurchasedSingle pSingle)
    {
    }

    public void OnReadingStateChanged(ReadingState readingState)
    {
    }

    public void OnRatingChanged(RatingData rating)
    {
    }
  }
}
