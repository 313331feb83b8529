/*
 * Base for review and comment cells: a header with user info and optional stars, text capped at
 * four lines, and a footer with a like button and a read-more button. Subclasses supply UpdateData
 * and may add stars through AddStars. After each layout the text is checked for ellipsis to decide
 * whether read-more shows and whether tapping the text does anything. The text and read-more both
 * run one command that switches between four lines and an effectively unlimited count.
 */
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Mvvm;
using Xamarin.Forms.Platform.Android;
using Orientation = Android.Widget.Orientation;

namespace EvdaLor.Droid.Widgets.Comments {
  internal abstract class RewiewCommentBase : LinearLayout, ICellView {
    protected static readonly Bitmap LikeOn;
    protected static readonly Bitmap LikeOff;

    static RewiewCommentBase() {
      var size = (SubPage.Width * 0.056).ToPixels();
      float sizeF = size;
      using (var likeOn = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.like_on))
        LikeOn = Bitmap.CreateScaledBitmap(likeOn, (int)(sizeF * likeOn.Width / likeOn.Height), size, true);
      using (var likeOff = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.like_off))
        LikeOff = Bitmap.CreateScaledBitmap(likeOff, (int)(sizeF * likeOff.Width / likeOff.Height), size, true);
    }

    protected readonly UserInfoWidget UserInfoView;
    protected readonly TextButton TextView;
    protected readonly WithArrowButton ReadMoreView;
    protected readonly ImageWithTextButton LikesView;

    /// <summary>
    /// The text Layout last examined in OnLayout, kept so later passes with the same layout skip
    /// the check.
    /// </summary>
    private bool isExpanded;
    private Layout checkedTextLayout;

    protected RewiewCommentBase(Context context, ICommand profileCommand, ICommand voteForCommand) : base(context) {
      var expandCollapseCommand = new SyncCommand(ExpandCollapseDescription);

      UserInfoView = new UserInfoWidget(context, profileCommand);
      ReadMoreView = new WithArrowButton(context) {
        Command = expandCollapseCommand
      };
      TextView = new TextButton(context) {
        Gravity = GravityFlags.FillHorizontal,
        Typeface = Themes.Regular,
        Ellipsize = TextUtils.TruncateAt.End,
        Command = expandCollapseCommand
      };
      TextView.SetBackground(null);
      TextView.SetMaxLines(4);
      TextView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
      TextView.SetTextColor(Themes.DarkFontColor);
      TextView.SetVisualStyle(Android.Graphics.Color.Transparent, Themes.FadeBlueColor);

      LikesView = new ImageWithTextButton(context) {
        Command = voteForCommand
      };
      LikesView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
    }

    public void PopulateLayout() {
      SetMinimumWidth(SubPage.Width.ToPixels());

      SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
      SetBackgroundColor(Themes.ReviewBackColor);

      Orientation = Orientation.Vertical;
      var headerHeight = ReviewComment.ReviewHeaderHeight.ToPixels();
      var footerHeight = ReviewComment.ReviewFooterHeight.ToPixels();

      var starsWidth = ReviewComment.ReviewHeaderStarsBounds.Width.ToPixels();
      var starsHeight = ReviewComment.ReviewHeaderStarsBounds.Height.ToPixels();
      // The user info gets the page width minus the side padding: a width of 360 with spacing 16
      // gives 328.
      var userWidth = SubPage.Width.ToPixels() - 2 * Themes.Spacing;
      
      var header = new FrameLayout(Context);
      // AddStars returns true when it added stars; the user info then gives up the star width plus
      // half the spacing. With stars 80 wide, 328 becomes 328 - 88 = 240.
      if (AddStars(header, new FrameLayout.LayoutParams(starsWidth, starsHeight) {Gravity = GravityFlags.CenterVertical | GravityFlags.Right})) {
        userWidth -= starsWidth + Themes.Spacing / 2;
      }
      header.AddView(UserInfoView, new FrameLayout.LayoutParams(userWidth, headerHeight) {
        Gravity = GravityFlags.Left
      });

      var footer = new FrameLayout(Context);
      footer.AddView(LikesView, new FrameLayout.LayoutParams(-2, footerHeight) {
        Gravity = GravityFlags.Left
      });
      footer.AddView(ReadMoreView);

      // -1 is match parent, so the header and footer span the width at their fixed heights.
      AddView(header, -1, headerHeight);
      AddView(Themes.GetSpaceView(Context, Themes.Spacing));
      AddView(TextView, new LinearLayout.LayoutParams(-1, -2));
      AddView(Themes.GetSpaceView(Context, Themes.Spacing));
      AddView(footer, -1, footerHeight);
    }

    protected virtual bool AddStars(FrameLayout layout, FrameLayout.LayoutParams layoutParams) {
      return false;
    }

    protected override void OnLayout(bool changed, int l, int t, int r, int b) {
      base.OnLayout(changed, l, t, r, b);

      var textLayout = TextView.Layout;
      // The check runs only when the bounds changed or the text produced a new Layout. Layout
      // stays null until the text has been measured.
      if (!changed && textLayout == checkedTextLayout) return;
      if (textLayout == null) return;
      checkedTextLayout = textLayout;

      var lineCount = textLayout.LineCount;
      // An ellipsis on the last visible line means text is hidden, so read-more appears and the
      // text becomes tappable.
      if (lineCount > 0 && textLayout.GetEllipsisCount(lineCount - 1) > 0) {
        TextView.Enabled = true;
        ReadMoreView.Visibility = ViewStates.Visible;
      }
      else if (!isExpanded) {
        TextView.Enabled = false;
        ReadMoreView.Visibility = ViewStates.Gone;        
      }
    }

    public abstract void UpdateData(object data);

    // A reused cell starts collapsed for its new item.
    protected void CollapseDescription() {
      if (isExpanded)
        ExpandCollapseDescription();
    }

    private void ExpandCollapseDescription() {
      if (isExpanded) {
        TextView.SetMaxLines(4);
        ReadMoreView.Visibility = ViewStates.Visible;
      }
      else {
        // 10000 lines lets the full text show; the ellipsis check then finds nothing, and
        // read-more stays hidden while expanded.
        TextView.SetMaxLines(10000);
        ReadMoreView.Visibility = ViewStates.Gone;
      }

      isExpanded = !isExpanded;
    }
  }
}
