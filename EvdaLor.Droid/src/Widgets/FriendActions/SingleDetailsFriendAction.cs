/*
 * Cells for a friend-activity feed. SingleDetailsFriendAction stacks a FriendActionHeader, a grey
 * divider and a SingleDetails view, and passes the same data item to both. FriendActionHeader
 * shows the user info row and one sentence that describes the action, with the object's name set
 * in bold through a span. Sizes that depend on width are set in OnMeasure from the width the
 * parent offers. On phones the background is a plain color; on other devices a bordered drawable
 * is used. A header nested inside the combined cell uses the plain color and no padding, because
 * the outer cell already provides both.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Widgets;
using System;
using System.Windows.Input;
using FFImageLoading.Extensions;

namespace EvdaLor.Droid.Widgets.FriendActions
{
   internal class SingleDetailsFriendAction : LinearLayout, ICellView
   {
      private readonly FriendActionHeader header;
      private readonly SingleDetails details;
      /// <summary>
      /// Spacing converted to pixels once and used for padding and gaps.
      /// </summary>
      private readonly int spacing;

      public SingleDetailsFriendAction(Context context, ICommand showProfileCommand) : base(context)
      {
         spacing = General.Spacing.ToPixels();
         // Passing false marks the header as nested, so it adds no padding or border of its own.
         header = new FriendActionHeader(context, showProfileCommand, false);
         details = new SingleDetails(context);
      }

      public void PopulateLayout()
      {
         Orientation = Orientation.Vertical;
         View line = new View(Context);
         line.SetBackgroundColor(Themes.GreyFontColor);

         if (App.DeviceInfo.IsPhone)
         {
            SetBackgroundColor(Themes.ReviewBackColor);
         }
         else
         {
            // On devices other than phones the card gets a 1 dp border instead of a flat fill.
            SetBackgroundDrawable(Themes.AccordionHeaderColor.GetBordeDrawable(Themes.ReviewBackColor, 1.DpToPixels()));
         }

         SetPadding(spacing, spacing, spacing, spacing);
         details.PopulateLayout();
         header.PopulateLayout();

         AddView(header);
         AddView(Themes.GetSpaceView(Context, spacing));
         // The divider spans the page width minus the padding on both sides and is 2 px high; a
         // width of 360 px with a spacing of 16 px gives 328 px.
         AddView(line, SubPage.Width.ToPixels() - 2 * spacing, 2);
         AddView(Themes.GetSpaceView(Context, spacing));
         AddView(details);
         SetClipChildren(false);
      }

      public void UpdateData(object data)
      {
         header.UpdateData(data);
         details.UpdateData(data);
      }
   }

   internal class FriendActionHeader : LinearLayout, ICellView
   {
      private readonly bool isRoot;
      private readonly UserInfoWidget headerView;
      private readonly TextButton textView;
      private readonly int spacing;

      public FriendActionHeader(Context context, ICommand profileCommand, bool isRoot = true) : base(context)
      {
         this.isRoot = isRoot;
         spacing = General.Spacing.ToPixels();
         headerView = new UserInfoWidget(context, profileCommand);
         textView = new TextButton(context)
         {
            Gravity = GravityFlags.FillHorizontal,
            Typeface = Themes.Regular,
            Ellipsize = Android.Text.TextUtils.TruncateAt.End,
            Enabled = false
         };

         textView.SetVisualStyle(Color.Transparent, Themes.FadeWhiteColor);
         textView.SetMaxLines(4);
         textView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Fonts.MediumFontSize);
         textView.SetTextColor(Themes.DarkFontColor);
      }

      public void SetNavigateCommand(ICommand command)
      {
         textView.Enabled = true;
         textView.Command = command;
      }

      public void SetNavigateParametr(object parametr)
      {
         textView.CommandParameter = parametr;
      }

      public void PopulateLayout()
      {
         // Only a root header pads itself; a nested header relies on the padding of its container.
         int horizontalSpacing = isRoot ? spacing : 0;
         Orientation = Orientation.Vertical;

         if (!App.DeviceInfo.IsPhone && isRoot)
         {
            SetBackgroundDrawable(Themes.AccordionHeaderColor.GetBordeDrawable(Themes.ReviewBackColor, 1.DpToPixels()));
         }
         else
         {
            SetBackgroundColor(Themes.ReviewBackColor);
         }

         SetPadding(horizontalSpacing, horizontalSpacing, horizontalSpacing, horizontalSpacing);
         AddView(headerView);
         AddView(Themes.GetSpaceView(Context, spacing));
         AddView(textView);
      }

      protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
      {
         // Child sizes follow the offered width on every measure: a width of 360 px with a spacing
         // of 16 px gives an inner width of 328 px and a user row 54 px high (15% of 360).
         int measuredWidth = ViewExtensions.GetSizeFromMeasureSpec(widthMeasureSpec);
         int innerWidth = measuredWidth - 2 * spacing;
         // The layout parameters are replaced before the base measure, so the base measure already
         // uses the new sizes.
         headerView.LayoutParameters = new LayoutParams(innerWidth, (int)(measuredWidth * 0.15));
         textView.LayoutParameters = new LayoutParams(innerWidth, LayoutParams.WrapContent);
         base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
      }

      public void UpdateData(object data)
      {
         FriendAction action = (FriendAction)data;

         textView.TextFormatted = GetFormatedString(action);
         headerView.Update(action.User, action.ElapsedTime, action.User.Badge);
      }

      private SpannableString GetFormatedString(FriendAction action)
      {
         // Each known combination of action type, result and object builds a sentence and makes
         // its tail bold; everything else falls back to the plain message below.
         try
         {
            if (action.ActionType == FriendActionType.Registering)
            {
               string str = $"{action.User.FullName} {AppResources.FeedUserRegistered}";
               SpannableString spn = new SpannableString($"{str} {action.User.NickName}");
               // The bold span runs from the end of str to the end of the string, covering the
               // separating space and the nickname; a str of 20 characters and the nickname "abc"
               // give a string of 24 characters and a span from 20 to 24.
               spn.SetSpan(new MyTypefaceSpan(Themes.Bold), str.Length, spn.Length(), SpanTypes.ExclusiveExclusive);
               return spn;
            }
            else if (action.ResultType == FriendActionResult.PageComment && action.ObjectType == FriendActionObject.Single)
            {
               string str = $"{AppResources.FeedUserCommentedPage} ";
               // The direct cast throws if AffectedWidget is not a SingleWidget, and the catch
               // below then returns the plain message.
               SpannableString spn = new SpannableString($"{str} {((SingleWidget)action.AffectedWidget).InSeriesName}");
               spn.SetSpan(new MyTypefaceSpan(Themes.Bold), str.Length, spn.Length(), SpanTypes.ExclusiveExclusive);
               return spn;
            }
            else if (action.ResultType == FriendActionResult.Comment && action.ObjectType == FriendActionObject.News)
            {
               string str = $"{AppResources.FeedUserCommentedNews} ";
               SpannableString spn = new SpannableString($"{str} {((News)action.AffectedItem).Title}");
               spn.SetSpan(new MyTypefaceSpan(Themes.Bold), str.Length, spn.Length(), SpanTypes.ExclusiveExclusive);
               return spn;
            }
            else if (action.ResultType == FriendActionResult.Review && action.ObjectType == FriendActionObject.Series)
            {
               Review hasReview = action.ActionResult as Review;
               // A missing review or text makes the lifted comparison false, so "rated" wording is
               // chosen; only a non-empty text selects "reviewed".
               string str = ((hasReview?.Text?.Length) > 0) ? AppResources.FeedUserReviewedSeries : AppResources.FeedUserRatedSeries;
               SpannableString spn = new SpannableString($"{str} {((Series)action.AffectedItem).Name}");
               spn.SetSpan(new MyTypefaceSpan(Themes.Bold), str.Length, spn.Length(), SpanTypes.ExclusiveExclusive);
               return spn;
            }
            else if (action.ResultType == FriendActionResult.Review && action.ObjectType == FriendActionObject.Single)
            {
               Review hasReview = action.ActionResult as Review;
               string str = ((hasReview?.Text?.Length) > 0) ? AppResources.FeedUserReviewedSingle : AppResources.FeedUserRatedSingle;
               SpannableString spn = new SpannableString($"{str} {((SingleWidget)action.AffectedWidget).InSeriesName}");
               spn.SetSpan(new MyTypefaceSpan(Themes.Bold), str.Length, spn.Length(), SpanTypes.ExclusiveExclusive);
               return spn;
            }
         }
         catch (Exception)
         {
         }
         // Also reached for every combination that no branch above matches.
         return new SpannableString(action.Message);
      }

      /// <summary>
      /// The family name given to the base is not used, because both overrides set the stored
      /// Typeface on the paint directly. Overriding measurement as well as drawing keeps the
      /// measured width in step with the bold glyphs that are drawn.
      /// </summary>
      private class MyTypefaceSpan : TypefaceSpan
      {
         private readonly Typeface typeface;

         public MyTypefaceSpan(Typeface typeface) : base("")
         {
            this.typeface = typeface;
         }

         public override void UpdateDrawState(TextPaint ds)
         {
            ApplyCustomTypeFace(ds, typeface);
         }

         public override void UpdateMeasureState(TextPaint paint)
         {
            ApplyCustomTypeFace(paint, typeface);
         }

         private static void ApplyCustomTypeFace(Paint paint, Typeface typeface)
         {
            paint.SetTypeface(typeface);
         }
      }
   }
}
