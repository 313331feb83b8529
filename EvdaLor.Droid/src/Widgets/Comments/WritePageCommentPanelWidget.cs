/*
 * Panel for writing a page comment. Its top row holds an avatar, an optional badge selector and a
 * character counter; below it sit a text field and a send button. SetViewModel pushes the initial
 * state and stores the view model. OnAttachedToWindow then creates the gradient and subscribes to
 * the text field and to the view model's PropertyChanged, and OnDetachedFromWindow undoes both, so
 * SetViewModel must be called before the panel is attached. Typing writes the text into the view
 * model and re-evaluates the send button through SaveCommand.CanExecute. View model changes update
 * the avatar, the badge selector, the counter and its color, and clear the field when the view
 * model text becomes empty.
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
using EvdaLor.Droid.Controls.Shadow;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Localization;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Reader;
using EvdaLor.ViewModels.Widgets;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using Rect = Android.Graphics.Rect;

namespace EvdaLor.Droid.Widgets.Comments
{
   internal class WritePageCommentPanelWidget : LinearLayout
   {
      /// <summary>
      /// Height of the shadow gradient above the panel: 5% of the page width, converted to pixels;
      /// a width of 400 gives 20 before conversion.
      /// </summary>
      private static readonly int GradientHeight = (SubPage.Width * 0.05).ToPixels();

      private readonly EditText editTextView;
      private readonly TextButton sendButtonView;
      private readonly FrameLayout badgesLayout;
      private readonly AvatarWidget avatarView;
      /// <summary>
      /// Used both as the side of the square avatar and as the base of the badge selector's left
      /// margin.
      /// </summary>
      private readonly int headerHeight;
      private PageCommentViewModel viewModel;
      private GradientDrawable gradient;
      private BadgeSelectorWiget bageSelectorView;
      private readonly TextView charsCounterView;

      public WritePageCommentPanelWidget(Context context) : base(context)
      {
         Orientation = Orientation.Vertical;
         SetBackgroundColor(Themes.DarkBackgroundColor);

         LinearLayout innerLayout = new LinearLayout(context);
         headerHeight = ReviewComment.ReviewHeaderHeight.ToPixels();

         avatarView = new AvatarWidget(context);
         badgesLayout = new FrameLayout(context);
         // Lets the children of the top row draw outside its bounds.
         badgesLayout.SetClipChildren(false);
         charsCounterView = new TextView(context) { Typeface = Themes.Bold, Gravity = GravityFlags.Center };
         charsCounterView.SetTextColor(Themes.GreyFontColor);
         charsCounterView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Fonts.MediumFontSize);
         sendButtonView = new TextButton(context) { Typeface = Themes.Bold, Text = AppResources.Send };
         sendButtonView.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
         sendButtonView.SetTextColor(Themes.WhiteFontColor);
         sendButtonView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Fonts.MediumFontSize);
         sendButtonView.SetPadding(Themes.Spacing / 4, 0,Themes.Spacing / 4, 0);

         editTextView = new MyEditText(context) { Hint = AppResources.CommentPlaceholder, Typeface = Themes.Regular, AutohideByXamarinForms = false };
         editTextView.SetBackgroundColor(Themes.ReviewBackColor);
         editTextView.SetHintTextColor(Themes.GreyFontColor);
         editTextView.SetTextColor(Themes.DarkFontColor);
         editTextView.SetPadding(Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4);
         editTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Fonts.MediumFontSize);
         editTextView.SetMinimumHeight(ReviewComment.CommentSendHeight.ToPixels());
         editTextView.SetMaxLines(5);

         badgesLayout.AddView(avatarView, new FrameLayout.LayoutParams(headerHeight, headerHeight, GravityFlags.Left));
         badgesLayout.AddView(charsCounterView, new FrameLayout.LayoutParams(ReviewComment.CommentSendWidth.ToPixels(), headerHeight, GravityFlags.Right));

         // Zero width with weight 1 gives the text field all the width that the fixed-width send
         // button leaves.
         innerLayout.AddView(editTextView, new LayoutParams(0, LayoutParams.WrapContent) { Weight = 1f });
         innerLayout.AddView(sendButtonView, new LayoutParams(ReviewComment.CommentSendWidth.ToPixels(), ReviewComment.CommentSendHeight.ToPixels()) { Weight = .0f });

         SetPadding(Themes.Spacing / 2, Themes.Spacing / 2, Themes.Spacing / 2, Themes.Spacing / 2);
         AddView(badgesLayout, new LayoutParams(LayoutParams.MatchParent, headerHeight));
         AddView(Themes.GetSpaceView(context, Themes.Spacing / 2));
         AddView(innerLayout);
      }


      protected override void OnDraw(Canvas canvas)
      {
         base.OnDraw(canvas);
         // The rectangle runs from -GradientHeight to 0, so it is painted above the panel's own
         // top edge, over the content above; it shows only where the parent does not clip its
         // children.
         gradient.Bounds = new Rect(0, -GradientHeight, canvas.Width, 0);
         gradient.Draw(canvas);
      }

      /// <summary>
      /// Sets the initial values only; change tracking starts in OnAttachedToWindow through the
      /// stored viewModel.
      /// </summary>
      public void SetViewModel(PageCommentViewModel vm)
      {
         avatarView.SetData(vm.AvatarUrl, vm.BadgeUrl);
         sendButtonView.Command = vm.SaveCommand;
         viewModel = vm;
         AddBadgeSelector(vm);
         charsCounterView.Text = vm.CharsText;
         charsCounterView.SetTextColor(vm.IsValid ? Themes.GreyFontColor : Themes.RedNormalColor);
      }

      protected override void OnAttachedToWindow()
      {
         base.OnAttachedToWindow();
         gradient = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[] { (int)Color.Transparent, (int)Themes.GradientLightColor });
         // If no view model was set yet, viewModel is null and nothing is subscribed.
         Subscribe(viewModel);
      }

      protected override void OnDetachedFromWindow()
      {
         base.OnDetachedFromWindow();
         gradient.Dispose();
         // Passing null removes the handlers from the current viewModel and adds none.
         Subscribe(null);
      }

      private void OnTextChanged(object sender, Android.Text.TextChangedEventArgs args)
      {
         // The send button state is read after the new text is stored, so CanExecute sees the
         // current text.
         viewModel.Text = editTextView.Text;
         sendButtonView.Enabled = viewModel?.SaveCommand.CanExecute(null) ?? false;
      }

      private void Subscribe(INotifyPropertyChanged vm)
      {
         // Handlers are always detached from the stored viewModel before any are attached, so
         // repeated attach calls do not add them twice.
         if (viewModel != null)
         {
            editTextView.TextChanged -= OnTextChanged;
            viewModel.PropertyChanged -= OnPropertyChanged;
         }

         if (vm != null)
         {
            editTextView.TextChanged += OnTextChanged;
            vm.PropertyChanged += OnPropertyChanged;
         }
      }

      private void AddBadgeSelector(IBadgeCollectionOwner vm)
      {
         // With no badges yet, the selector is added later, when CurrentBadges changes.
         if (vm.CurrentBadges == null) return;
         bageSelectorView = new BadgeSelectorWiget(Context, vm.CurrentBadges, ReviewComment.PageCommentBadgeSize.ToPixels());
         // -2 is WRAP_CONTENT; the left margin places the selector after the avatar, so a header
         // of 48 px and a spacing of 16 px give a margin of 56 px.
         badgesLayout.AddView(bageSelectorView, new FrameLayout.LayoutParams(-2, -2, GravityFlags.Left | GravityFlags.CenterVertical) { LeftMargin = headerHeight + (Themes.Spacing / 2) });
      }

      private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
      {
         PageCommentViewModel vm = (PageCommentViewModel)sender;
         if (args.PropertyName == "AvatarUrl" || args.PropertyName == "BadgeUrl")
         {
            avatarView.SetData(vm.AvatarUrl, vm.BadgeUrl);
         }
         // The null check keeps a later CurrentBadges change from adding a second selector.
         if (args.PropertyName == "CurrentBadges" && bageSelectorView == null)
         {
            AddBadgeSelector(vm);
         }
         // Only an empty view model text is written back into the field; non-empty values, such as
         // those OnTextChanged stores while the user types, leave the field as it is.
         if (args.PropertyName == "Text" && string.IsNullOrEmpty(viewModel.Text))
         {
            editTextView.Text = string.Empty;
         }
         if (args.PropertyName == "CharsText")
         {
            charsCounterView.Text = vm.CharsText;
         }
         if(args.PropertyName == "IsValid")
         {
            // The counter turns red while the view model reports invalid input.
            charsCounterView.SetTextColor(vm.IsValid ? Themes.GreyFontColor : Themes.RedNormalColor);
         }
      }
   }
}
