/*
 * Builds a horizontal row of selectable badges, one square cell per view model, each showing a
 * colored circle, the badge image and a pressable overlay that runs the model's command. The outer
 * layout only works out spacing and sizes. Each inner cell listens to the model's SelectedChanded
 * event, recolors its circle when it fires, and drops the subscription when it leaves the window.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Droid.Widgets.Comments {
  internal sealed class BadgeSelectorWiget : LinearLayout {
    #region Constructors

    public BadgeSelectorWiget(Context context, IList<ISelectableBadgeViewModel> badges, int itemSize)
      : base(context) {
      Orientation = Orientation.Horizontal;

      // The first badge gets no gap and every later one gets half the theme spacing. The cell's
      // width grows by that gap, so the content keeps its full itemSize square: with Spacing 16
      // and itemSize 60, badge 0 is 60 wide and the others are 68 wide with an 8-pixel margin.
      for (var i = 0; i < badges.Count; i++) {
        var leftMargin = (i != 0) ? Themes.Spacing / 2 : 0;
        AddView(new BadgeWiget(context, badges[i], leftMargin, itemSize), new LayoutParams(itemSize + leftMargin, itemSize));
      }
    }
    #endregion
    #region BadgeWiget class 

    /// <summary>
    /// The children are drawn in the order they are added, so the fade button, added last, lies on
    /// top and receives the touches.
    /// </summary>
    private sealed class BadgeWiget : FrameLayout {
      #region Constants

      private static readonly Xamarin.Forms.Color ActiveColor = Const.Themes.BlueFontColor;
      private static readonly Xamarin.Forms.Color NormalColor = Const.Themes.WhiteFontColor;

      #endregion
      #region Fields

      private readonly ISelectableBadgeViewModel badge;
      private readonly ShapeView circleView;

      #endregion
      #region Constructors

      public BadgeWiget(Context context, ISelectableBadgeViewModel badge, int leftMargin, int itemSize) : base(context) {
        this.badge = badge;
        // The image is about two thirds of the cell, and the cast truncates: itemSize 60 gives 40.
        var badgeSize = (int)(itemSize * 0.67);

        circleView = ShapeView.CreateCircle(context, GetColor(badge.IsSelected));
        var fadeButton = new CircleFadeButton(context);
        fadeButton.SetPressedColor(Themes.FadeBlueColor);
        var image = new MyImageViewAsync(context);

        AddView(circleView, new LayoutParams(itemSize, itemSize) {
          LeftMargin = leftMargin
        });
        // Center gravity centers the image in the full width (itemSize + margin), and the extra
        // half margin moves it right so it sits over the circle's center, which is at margin +
        // itemSize/2.
        AddView(image, new LayoutParams(badgeSize, badgeSize, GravityFlags.Center) {
          LeftMargin = leftMargin / 2
        });
        AddView(fadeButton, new LayoutParams(itemSize, itemSize) {
          LeftMargin = leftMargin
        });

        badge.Badge.SelectUrl.BeginLoadInto(image, true);

        // Tapping only runs the model's command; the circle changes color only when the model
        // raises SelectedChanded.
        fadeButton.Command = badge.BadgeCommand;
        // Subscribes here as well as on attach. Attach removes any earlier subscription before
        // adding it, so the handler is held only once and detach removes it.
        badge.SelectedChanded += OnSelectedChanded;
      }

      #endregion
      #region Methods

      protected override void OnDetachedFromWindow() {
        base.OnDetachedFromWindow();

        if (badge != null)
          badge.SelectedChanded -= OnSelectedChanded;
      }
      protected override void OnAttachedToWindow() {
        base.OnAttachedToWindow();

        if (badge != null) {
          badge.SelectedChanded -= OnSelectedChanded;
          badge.SelectedChanded += OnSelectedChanded;
        }
      }

      private static Xamarin.Forms.Color GetColor(bool isSelected) {
        return isSelected ? ActiveColor : NormalColor;
      }
      private void OnSelectedChanded(object sender, bool isSelected) {
        // Invalidate asks for a redraw so the new color shows.
        circleView.Shape.Color = GetColor(isSelected);
        circleView.Invalidate();
      }

      #endregion
    }
    #endregion
  }
}
