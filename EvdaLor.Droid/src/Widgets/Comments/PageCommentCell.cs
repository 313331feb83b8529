/*
 * Shows one page comment as a card, and separately one page image with a spinner while it loads.
 * The constructors build the child views, PopulateLayout adds them to the hierarchy, and
 * UpdateData binds one data item; UpdateData resets per-item state because the cell object can be
 * bound again to another item. PageCommentCell starts the text at four lines. After each layout
 * pass it checks whether the last line was cut off, and only then shows the read-more footer and
 * lets the text be tapped. A tap on the text or on the footer runs one command that switches
 * between four lines and effectively unlimited lines. PageCommentImageCell decodes image bytes
 * from its view model, or subscribes to LoadFinished and decodes when the load ends;
 * UpdateData(null) and Dispose release the bitmap and the subscription.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Reader;
using EvdaLor.ViewModels.Widgets;
using System;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Widgets.Comments
{
   internal class PageCommentCell : LinearLayout, ICellView
   {
      private readonly UserInfoWidget userInfoView;
      private readonly FrameLayout footerLayout;
      private readonly TextButton textView;
      private readonly WithArrowButton readMoreView;
      /// <summary>
      /// True while the text shows every line; UpdateData resets it to false for each new item.
      /// </summary>
      private bool isExpanded;
      /// <summary>
      /// The text Layout that OnLayout last checked, so the same layout is not checked twice.
      /// </summary>
      private Layout checkedTextLayout;

      public PageCommentCell(Context context) : base(context)
      {
         // One command shared by the text and the footer button, so a tap on either toggles the
         // same state.
         var readMoreCmd = new SyncCommand(ExpandCollapseDescription);
         userInfoView = new UserInfoWidget(context, null);

         readMoreView = new WithArrowButton(context)
         {
            Command = readMoreCmd
         };
         textView = new TextButton(context)
         {
            Gravity = GravityFlags.FillHorizontal,
            Typeface = Themes.Regular,
            Ellipsize = Android.Text.TextUtils.TruncateAt.End,
            Command = readMoreCmd
         };
         textView.SetBackground(null);
         // The collapsed limit of four lines also appears in UpdateData and
         // ExpandCollapseDescription, and the three values must stay equal.
         textView.SetMaxLines(4);
         textView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Fonts.MediumFontSize);
         textView.SetTextColor(Themes.DarkFontColor);
         textView.SetVisualStyle(Color.Transparent, Themes.FadeBlueColor);
         // Hidden until OnLayout finds that the collapsed text was cut off.
         footerLayout = new FrameLayout(context) { Visibility = ViewStates.Gone };
      }

      public void PopulateLayout()
      {
         SetMinimumWidth(SubPage.Width.ToPixels());
         SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);
         SetBackgroundColor(Themes.ReviewBackColor);
         Orientation = Orientation.Vertical;

         int headerHeight = ReviewComment.ReviewHeaderHeight.ToPixels();
         int footerHeight = ReviewComment.ReviewFooterHeight.ToPixels();
         // Inner width is the page width minus the padding on both sides set above; a width of 360
         // px with a spacing of 16 px gives 328 px.
         int width = SubPage.Width.ToPixels() - 2 * Themes.Spacing;
         FrameLayout hp_userInfo = new FrameLayout(Context);

         hp_userInfo.AddView(userInfoView, new FrameLayout.LayoutParams(width, headerHeight) { Gravity = GravityFlags.Left });
         footerLayout.AddView(readMoreView);

         this.AddView(hp_userInfo, LayoutParams.MatchParent, headerHeight);
         this.AddView(Themes.GetSpaceView(Context, Themes.Spacing));
         this.AddView(textView, new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
         this.AddView(Themes.GetSpaceView(Context, Themes.Spacing));
         this.AddView(footerLayout, LayoutParams.MatchParent, footerHeight);
      }

      public void UpdateData(object data)
      {
         var review = (PageComment)data;
         userInfoView.Update(review.Author, review.ElapsedTime, review.Badge.Url);
         // The collapse is reset here so that a cell bound again does not keep the expanded state
         // of its previous item.
         isExpanded = false;
         textView.SetMaxLines(4);
         textView.Text = review.Text;
         readMoreView.CommandParameter = review;
      }

      protected override void OnLayout(bool changed, int l, int t, int r, int b)
      {
         base.OnLayout(changed, l, t, r, b);
         // иначе получаем петлю изменений
         if (!changed && textView.Layout == checkedTextLayout) return;
         // проверка, все ли строки уместились в текст
         Layout layout = textView.Layout;
         if (layout != null)
         {
            checkedTextLayout = layout;
            // The last laid-out line is the one that carries the ellipsis; seven lines of text
            // under a four-line limit give a layout of four lines with a nonzero ellipsis count on
            // line index 3.
            int ellipsisLines = layout.LineCount;
            if (ellipsisLines > 0 && layout.GetEllipsisCount(ellipsisLines - 1) > 0)
            {
               textView.Enabled = true;
               footerLayout.Visibility = ViewStates.Visible;
            }
            else if (!isExpanded)
            {
               textView.Enabled = false;
               footerLayout.Visibility = ViewStates.Gone;
            }
         }
      }

      private void ExpandCollapseDescription()
      {
         if (isExpanded)
         {
            // Collapsing shows the footer at once, without waiting for OnLayout to detect the
            // ellipsis again.
            textView.SetMaxLines(4);
            footerLayout.Visibility = ViewStates.Visible;
         }
         else
         {
            // 10000 lines acts as no limit, so the whole comment is laid out.
            textView.SetMaxLines(10000);
            footerLayout.Visibility = ViewStates.Gone;
         }
         isExpanded = !isExpanded;
      }
   }

   internal class PageCommentImageCell : FrameLayout, ICellView
   {
      private readonly ProgressBar loader;
      private readonly ImageView imageView;
      private Bitmap bitmap;

      private PageCommentViewModel.PageViewModel imageVm;

      public PageCommentImageCell(Context context) : base(context)
      {
         loader = new ProgressBar(context);
         imageView = new ImageView(context);
         imageView.SetScaleType(ImageView.ScaleType.FitCenter);
      }

      public void PopulateLayout()
      {
         SetBackgroundColor(Color.Black);
         // The cell has a fixed size: the page width and the single-cover height, both converted
         // to pixels.
         LayoutParameters = new ViewGroup.LayoutParams(SubPage.Width.ToPixels(), ((int)FullCover.SingleHeight.ToPixels()));
         AddView(imageView, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
         AddView(loader, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Center));
      }

      public void UpdateData(object data)
      {
         // A null item means the cell is being released; the bitmap is recycled and disposed
         // before the reference is dropped, and any exception is swallowed so release never
         // throws.
         if (data == null)
         {
            try
            {
               bitmap?.Recycle();
               bitmap?.Dispose();
               bitmap = null;
               imageView.SetImageBitmap(null);
               imageVm.LoadFinished -= OnLoadFinished;
            }
            catch (Exception)
            {
            }
         }
         else
         {
            imageVm = (PageCommentViewModel.PageViewModel)data;
            if (imageVm.IsLoaded)
            {
               // A bitmap is decoded only when the cell holds none yet.
               if (bitmap == null)
               {
                  byte[] arr = imageVm.GetArray();
                  bitmap = BitmapFactory.DecodeByteArray(arr, 0, arr.Length);
                  imageView.SetImageBitmap(bitmap);
                  loader.Visibility = ViewStates.Gone;
               }
            }
            else
            {
               loader.Visibility = ViewStates.Visible;
               // The handler is attached before RequestImage, so a completion raised during the
               // request is still received.
               imageVm.LoadFinished += OnLoadFinished;
               imageVm.RequestImage();
            }
         }
      }

      private void OnLoadFinished(object sender, bool isSuccess)
      {
         // The handler detaches first, so it runs at most once for each subscription.
         imageVm.LoadFinished -= OnLoadFinished;
         if (isSuccess)
         {
            byte[] arr = imageVm.GetArray();
            // Decoding runs on the thread that raised the event, and only the view changes are
            // posted to the main thread; on failure the spinner stays visible.
            bitmap = BitmapFactory.DecodeByteArray(arr, 0, arr.Length);
            MainThread.Enqueue(() =>
            {
               loader.Visibility = ViewStates.Gone;
               imageView.SetImageBitmap(bitmap);
            });
         }
      }

      /// <summary>
      /// Releases the bitmap and the LoadFinished subscription the same way UpdateData(null) does,
      /// then lets the base class dispose.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         try
         {
            bitmap?.Recycle();
            bitmap?.Dispose();
            bitmap = null;
            imageView.SetImageBitmap(null);
            imageVm.LoadFinished -= OnLoadFinished;
         }
         catch (Exception)
         {

         }
         base.Dispose(disposing);
      }
   }
}
