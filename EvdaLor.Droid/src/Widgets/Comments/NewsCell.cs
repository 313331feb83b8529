/*
 * Shows a post as a list cell: an optional image gallery with an arrow overlay, the post text, a
 * footer with like and comment counters, and a full-width button that runs the write-comment
 * command. The four icons are decoded and scaled once, in the static constructor, and shared by
 * every cell. The constructor creates the child views, PopulateLayout attaches them, and
 * UpdateData binds a News object. The cell keeps a PropertyChanged subscription on the bound post
 * so its counters refresh; the subscription moves to each newly bound post and is dropped on
 * dispose.
 */
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Widgets.Shelves;
using EvdaLor.Localization;

namespace EvdaLor.Droid.Widgets.Comments {
  internal class NewsCell : LinearLayout, ICellView {
    private static readonly Bitmap LikeOn;
    private static readonly Bitmap LikeOff;
    private static readonly Bitmap CommentOn;
    private static readonly Bitmap CommentOff;

    static NewsCell() {
      // Each icon is scaled to a fixed height and keeps its aspect ratio: with a height of 20 and
      // a 48x64 source, the width is 20 * 48 / 64 = 15. The using blocks dispose the full-size
      // decoded bitmaps once their scaled copies exist.
      var size = (SubPage.Width * 0.056).ToPixels();
      float sizeF = size;
      using (var likeOn = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.like_on))
        LikeOn = Bitmap.CreateScaledBitmap(likeOn, (int) (sizeF * likeOn.Width / likeOn.Height), size, true);
      using (var likeOff = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.like_off))
        LikeOff = Bitmap.CreateScaledBitmap(likeOff, (int) (sizeF * likeOff.Width / likeOff.Height), size, true);
      using (var commentOn = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.comment_on))
        CommentOn = Bitmap.CreateScaledBitmap(commentOn, (int) (sizeF * commentOn.Width / commentOn.Height), size,
          true);
      using (var commentOff =
        BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.comment_off))
        CommentOff = Bitmap.CreateScaledBitmap(commentOff, (int) (sizeF * commentOff.Width / commentOff.Height), size,
          true);
    }

    private readonly bool hasImage;
    private readonly GalleryWidget galleryView;
    private readonly FrameLayout footerView;
    private readonly ImageWithTextButton likesView;
    private readonly ImageWithTextButton commentsView;
    private readonly TextView description;
    private readonly TextButton writeView;
    private readonly ArrowsWiget arrowsWiget;
    private readonly int footerHeight;

    private News news;
    private readonly int imageWidth;
    private readonly int imageHeight;

    public NewsCell(Context context, ICommand writeCommentCommand, ICommand likeCommand, ICommand previewCommand, bool hasImage) : base(context) {
      this.hasImage = hasImage;
      imageWidth = SubPage.Width.ToPixels();
      // The gallery is as wide as the page and about 0.77 of that tall: 1000 pixels wide gives
      // 770.
      imageHeight = (int)(SubPage.Width.ToPixels() * 0.77);
      footerHeight = (SubPage.Width * 0.07).ToPixels();

      galleryView = new GalleryWidget(context, imageWidth, imageHeight, previewCommand);

      description = new TextView(context)
      {
        Gravity = GravityFlags.FillHorizontal,
        Typeface = Themes.Regular
      };
      description.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
      description.SetTextColor(Themes.DarkFontColor);

      footerView = new FrameLayout(context);
      likesView = new ImageWithTextButton(context)
      {
        Typeface = Themes.Bold,
        Command = likeCommand
      };
      likesView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
      likesView.SetMinimumHeight(footerHeight);
      // The comment counter is disabled and has no command, so it only shows the count.
      commentsView = new ImageWithTextButton(context)
      {
        Typeface = Themes.Bold,
        Enabled = false
      };
      commentsView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
      commentsView.SetMinimumHeight(footerHeight);

      writeView = new TextButton(context)
      {
        Command = writeCommentCommand,
        Text = AppResources.CommentWrite,
        Typeface = Themes.Bold,
      };
      writeView.SetTextColor(Themes.WhiteFontColor);
      writeView.SetTextSize(ComplexUnitType.Dip, (float) Fonts.MediumFontSize);
      writeView.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
      // The arrows stay hidden until UpdateData finds more than one image.
      arrowsWiget = new ArrowsWiget(context) {
        Visibility = ViewStates.Gone
      };
    }

    /// <summary>
    /// Must run once after the constructor and before UpdateData; the adapter calls it right after
    /// creating the view. hasImage, fixed when the cell is built, decides whether the gallery is
    /// added at all.
    /// </summary>
    public void PopulateLayout() {
      Orientation = Orientation.Vertical;
      SetBackgroundColor(Themes.LightBackgroundColor);
      // In these layout parameters -1 means match parent and -2 means wrap content, so the arrows
      // cover the whole gallery.
      galleryView.InsertViewAboveImage(arrowsWiget, new FrameLayout.LayoutParams(-1, -1));
      
      if (hasImage) 
        AddView(galleryView, new LayoutParams(imageWidth, imageHeight));

      description.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
      AddView(description);

      var footer = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
      footer.AddView(likesView);
      footer.AddView(Themes.GetSpaceView(Context, Themes.Spacing, true));
      footer.AddView(commentsView);

      footerView.SetPadding(Themes.Spacing, 0, Themes.Spacing, 0);
      footerView.AddView(footer, new FrameLayout.LayoutParams(-2, -1) {
        Gravity = GravityFlags.Left | GravityFlags.CenterVertical
      });

      AddView(footerView, new LinearLayout.LayoutParams(-1, footerHeight));

      var button = new FrameLayout(Context);
      button.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
      button.AddView(writeView, new FrameLayout.LayoutParams(-1, Themes.NormalButtonHeight));
      AddView(button, new LinearLayout.LayoutParams(-1, -2));
    }

    /// <summary>
    /// data must be a News, because the cast throws on any other type. The cell is reused for other
    /// posts, so the old post's handler is removed before the new one is attached.
    /// </summary>
    public void UpdateData(object data) {
      if (news != null)
        news.PropertyChanged -= OnNewsPropertyChanged;

      news = (News) data;
      news.PropertyChanged += OnNewsPropertyChanged;

      if (hasImage) {
        galleryView.SetData(news.Images, null);
        arrowsWiget.Visibility = news.Images.Count > 1 ? ViewStates.Visible : ViewStates.Gone;
      }
      else {
        arrowsWiget.Visibility = ViewStates.Gone;
      }

      description.Text = news.Text;

      // The leading spaces keep the count apart from the icon.
      commentsView.SetState($"  {news.CommentsCount}", Themes.DarkFontColor, CommentOff, true);
      likesView.SetState($"  {news.LikeCount}", (news.IsLiked) ? Themes.BlueFontColor : Themes.DarkFontColor,
        (news.IsLiked) ? LikeOn : LikeOff, true);
      // The like command receives the bound post as its parameter.
      likesView.CommandParameter = news;
    }

    /// <summary>
    /// Unsubscribing here keeps the post from calling back into a disposed view.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (news != null) {
        news.PropertyChanged -= OnNewsPropertyChanged;
        news = null;
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The updates are posted to run on the UI thread about 5 ms later. The lambdas read news when
    /// they run, so they show whatever post is bound at that moment.
    /// </summary>
    private void OnNewsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args) {
      if(args.PropertyName == nameof(News.IsLiked) || args.PropertyName == nameof(News.LikeCount))
        PostDelayed(() => likesView.SetState($"  {news.LikeCount}", (news.IsLiked) ? Themes.BlueFontColor : Themes.DarkFontColor,
          (news.IsLiked) ? LikeOn : LikeOff, true), 5);
      if(args.PropertyName == nameof(News.CommentsCount))
        PostDelayed(
          () => commentsView.SetState($"  {news.CommentsCount}", Themes.DarkFontColor, CommentOff, true), 5);
    }
  }
}
