/*
 * Shows a post summary as a header cell: a bold title with the elapsed time to its right, a
 * spacer, then the post text. The constructor styles the text views, PopulateLayout arranges them,
 * and UpdateData fills them from a News object.
 */
using System;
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
using EvdaLor.Mvvm;

namespace EvdaLor.Droid.Widgets.Comments {
  internal class NewsCommentHeaderCell : LinearLayout, ICellView {
    private readonly TextView titleView;
    private readonly TextView descriptionView;
    private readonly TextView elapsedView;

    public NewsCommentHeaderCell(Context context) : base(context) {
      titleView = new TextView(context) {
        Gravity = GravityFlags.Left,
        Typeface = Themes.Bold
      };
      titleView.SetTextColor(Themes.DarkFontColor);
      titleView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);

      descriptionView = new TextView(context) {
        Gravity = GravityFlags.Left,
        Typeface = Themes.Regular
      };
      descriptionView.SetTextColor(Themes.DarkFontColor);
      descriptionView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);

      elapsedView = new TextView(context) {
        Gravity = GravityFlags.Left | GravityFlags.CenterVertical,
        Typeface = Themes.Bold
      };
      elapsedView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
      elapsedView.SetTextColor(Themes.GreyFontColor);
    }

    public void PopulateLayout() {
      Orientation = Orientation.Vertical;
      SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
      // -1 and -2 are match parent and wrap content, so the cell fills the list width and wraps
      // its height.
      LayoutParameters = new LayoutParams(-1, -2);

      SetBackgroundColor(Themes.ReviewBackColor);
      var titleWidget = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
      // A zero width with weight 1 gives the title whatever width remains after the elapsed label,
      // which wraps its content.
      titleWidget.AddView(titleView, new LinearLayout.LayoutParams(0, -2) {Weight = 1});
      titleWidget.AddView(elapsedView, new LinearLayout.LayoutParams(-2, -2) {Weight = 0});
      AddView(titleWidget, new LinearLayout.LayoutParams(-1, -2));
      AddView(Themes.GetSpaceView(Context, Themes.Spacing));
      AddView(descriptionView, new LinearLayout.LayoutParams(-1, -2));
    }

    /// <summary>
    /// Nothing subscribes to the post, so later changes to it show only after the cell is bound
    /// again.
    /// </summary>
    public void UpdateData(object data) {
      var model = (News) data;

      titleView.Text = model.Title;
      descriptionView.Text = model.Text;
      elapsedView.Text = Converters.ElapsedTime.Convert(model.ElapsedTime);
    }
  }
}
