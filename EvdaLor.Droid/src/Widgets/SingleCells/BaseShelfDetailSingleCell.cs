/*
 * Builds a wide shelf cell with a details column to the right of the cover and a read-more button
 * below that column. The column holds the series line, the name, a rating slot and a description
 * that fills whatever height is left. It runs in the base cell's non-compact mode. The base places
 * the cover and the info line under it, and this class adds its views through AddViewsOverride,
 * OnMeasureOverride and OnLayoutOverride. Subclasses fill the rating slot by overriding
 * AddRatingView.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.ViewModels.Widgets;
using Xamarin.Forms;
using EvdaLor.Converters;

using Color = Android.Graphics.Color;
using Point = Xamarin.Forms.Point;
using Rectangle = Xamarin.Forms.Rectangle;
using Size = Xamarin.Forms.Size;
using EvdaLor.Localization;
using TextButton = EvdaLor.Droid.Controls.TextButton;

namespace EvdaLor.Droid.Widgets.SingleCells
{
  abstract class BaseShelfDetailSingleCell : BaseShelfSingleCell
  {
    /// <summary>
    /// The column starts one Spacing right of the cover and is as tall as the cover; for example
    /// TotalWidth 340, cover width 100 and Spacing 10 give X 110 and width 230.
    /// </summary>
    protected readonly Rectangle DetailsBounds;

    readonly TextButton descriptionView;
    readonly TextView singleName;
    readonly LinearLayout detailsLayout;
    readonly FrameLayout readMoreLayout;

    /// <summary>
    /// Sits directly under the details column, level with the base's info line under the cover, and
    /// borrows that line's height.
    /// </summary>
    readonly Rectangle readMoreRect;
    readonly WithArrowButton readMore;

    protected BaseShelfDetailSingleCell(Context context, double coverWidth, bool inSubPage = false)
      : base(context, 0, coverWidth, false, inSubPage)
    {
      double detailsWidth = TotalWidth - CoverBounds.Width - Spacing;

      DetailsBounds = new Rectangle(CoverBounds.Width + Spacing, 0, detailsWidth, CoverBounds.Height);

      readMoreRect = new Rectangle(DetailsBounds.Left, DetailsBounds.Bottom, detailsWidth, InfoViewBounds.Height);

      detailsLayout = new LinearLayout(context) { Orientation = Orientation.Vertical };
      readMoreLayout = new FrameLayout(context);

      readMore = new WithArrowButton(context);

      singleName = new TextView(context)
      {
        Gravity = GravityFlags.Left,
        Typeface = Themes.Light,
      };
      singleName.SetTextColor(Themes.DarkFontColor);
      singleName.SetTextSize(ComplexUnitType.Dip, Fonts.LargeFontSize);

      descriptionView = new TextButton(context)
      {
        Typeface = Themes.Regular,
        Ellipsize = TextUtils.TruncateAt.End,
        Gravity = GravityFlags.FillHorizontal,
      };
      descriptionView.SetTextSize(ComplexUnitType.Dip, Fonts.SmallFontSize);
      descriptionView.SetTextColor(Color.Black);
      descriptionView.SetVisualStyle(Color.Transparent, Themes.FadeBlueColor);
    }

    protected BaseShelfDetailSingleCell(Context context, bool inSubPage)
      : this(context, SmallCover.CoverWidth, inSubPage)
    {
    }

    protected override void AddViewsOverride()
    {
      // In non-compact mode the base never adds InSeriesView, so it is placed here at the top of
      // the column.
      detailsLayout.AddView(InSeriesView);
      detailsLayout.AddView(singleName);
      AddRatingView(detailsLayout);

      // Height 0 with weight 1 gives the description all the height the series line, name and
      // rating slot leave over, and OnMeasureOverride turns that height into a line limit.
      detailsLayout.AddView(descriptionView, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1));
      readMoreLayout.AddView(readMore);

      AddView(readMoreLayout);
      AddView(detailsLayout);
    }

    public override void OnWigetChanged(SingleWidget widget)
    {
      base.OnWigetChanged(widget);
      descriptionView.Text = widget.Data.Description;
      singleName.Text = widget.Data.Name;

      descriptionView.Command = widget.NavigateToContentCommand;
      readMore.Command = widget.NavigateToContentCommand;
    }

    /// <summary>
    /// The default rating slot is only a half-spacing gap, so cells without a rating still get a
    /// gap between the name and the description.
    /// </summary>
    protected virtual void AddRatingView(LinearLayout layout)
    {
      layout.AddView(Themes.GetSpaceView(Context, Spacing / 2, false));
    }

    protected override void OnLayoutOverride(bool changed, int l, int t, int r, int b)
    {
      detailsLayout.Layout(DetailsBounds);
      readMoreLayout.Layout(readMoreRect);
    }

    protected override void OnMeasureOverride(int widthMeasureSpec, int heightMeasureSpec)
    {
      detailsLayout.Measure(DetailsBounds);
      readMoreLayout.Measure(readMoreRect);

      // Depends on detailsLayout having just been measured, since it divides the description's
      // usable height by its line height and integer division floors the result; for example 130
      // px minus 5 px padding top and bottom over 24 px lines gives 120 / 24 = 5 lines.
      descriptionView.SetMaxLines((descriptionView.MeasuredHeight - descriptionView.PaddingTop - descriptionView.PaddingBottom) / descriptionView.LineHeight);
    }
  }
}
