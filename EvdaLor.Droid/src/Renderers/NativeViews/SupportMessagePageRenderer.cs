/*
 * Renders the support chat screen on Android as a scrolling list of incoming and outgoing message
 * bubbles above a text entry panel with a send button. CreateControl builds the layout, then
 * OnViewModelChanged binds the list to AllItemsCollection and hands the view model to the panel;
 * the list is rebound whenever that property is replaced. The panel writes typed text into the
 * view model's MyText, enables the send button from SaveCommand, and empties itself when MyText is
 * cleared, with its subscriptions following window attach and detach. Cells come from a
 * ViewProvider keyed by template names; each cell builds its children in its constructor, arranges
 * them in PopulateLayout and is filled per item by UpdateData. DispatchTouchEvent hides the
 * keyboard on a short tap outside the panel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvdaLor.Const;
using EvdaLor.Converters;
using EvdaLor.DataModel;
using EvdaLor.Droid.Controls;
using EvdaLor.Droid.Infrastructure;
using EvdaLor.Droid.Renderers.NativeCollections;
using EvdaLor.Droid.Renderers.NativeViews.Base;
using EvdaLor.Droid.Widgets;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Profile;
using EvdaLor.Views.Profile;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;
using ContextExtensions = Xamarin.Forms.Platform.Android.ContextExtensions;
using Point = Xamarin.Forms.Point;
using TextChangedEventArgs = Android.Text.TextChangedEventArgs;
using View = Android.Views.View;
using Rect = Android.Graphics.Rect;

[assembly: Xamarin.Forms.ExportRenderer(typeof(EvdaLor.Views.Profile.SupportMessagePageContent), typeof(EvdaLor.Droid.Renderers.NativeViews.SupportMessagePageRenderer))]
namespace EvdaLor.Droid.Renderers.NativeViews
{
    /// <summary>
    /// Переписка с поддержкой приложения
    /// </summary>
    class SupportMessagePageRenderer : NativeContentViewRenderer<LinearLayout, SupportMessageViewModel>
    {
        #region Private Fields

        private SupportMessagePanelWidget bottomPanel;

        private PageRecyclerView recycler;

        private ViewProvider provider;

        /// <summary>
        /// Time and raw screen position of the last Down event, kept so the matching Up event in
        /// DispatchTouchEvent can tell a short tap from a drag or long press.
        /// </summary>
        private DateTime downTime;

        private Point downPosition;

        #endregion

        #region Constructor

        public SupportMessagePageRenderer()
        {
            // Makes the renderer itself able to hold focus, including in touch mode, so it is a
            // candidate for focus when the text field gives it up.
            this.Focusable = true;
            this.FocusableInTouchMode = true;
        }

        #endregion

        #region Protected Methods

        protected override LinearLayout CreateControl(Context context)
        {
            this.provider = this.CreateViewProvider(context);
            // The list gets all remaining height: zero height with weight 1 in the vertical
            // layout, while the panel below keeps its wrapped height.
            this.recycler = new
                PageRecyclerView(context, this.provider, new VerticalSpacingItemsDecoration(Themes.Spacing))
                                   {
                                       HorizontalScrollBarEnabled = false,
                                       VerticalScrollBarEnabled = true
                                   };



            var layout = new LinearLayout(context);
            layout.Orientation = Orientation.Vertical;
            // Children may draw outside their bounds; the panel relies on this to paint its
            // gradient strip above its own top edge, over the list.
            layout.SetClipChildren(false);

            this.bottomPanel = new SupportMessagePanelWidget(context);

            layout.AddView(
                this.recycler,
                new LinearLayout.LayoutParams(LayoutParams.MatchParent, 0) { Weight = 1f });
            layout.AddView(
                this.bottomPanel,
                new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent) { Weight = 0f });
            layout.AddView(new KeyboardWidget(context));

            return layout;
        }

        /// <summary>
        /// Maps the template keys chosen by SupportMessagePageContentTemplateSelector to cell
        /// factories. The outgoing factory reads ViewModel.User when a cell is created, not when it
        /// is bound, so a reused outgoing cell keeps the user data it was built with.
        /// </summary>
        protected virtual ViewProvider CreateViewProvider(Context context)
        {
            var selector = new SupportMessagePageContentTemplateSelector();
            var otherProvider = new ViewProvider(selector);
            otherProvider.RegisterView("IncomingMessageTemplate", ctx => new IncomingMessage(ctx));
            otherProvider.RegisterView("OutgoingMessageTemplate", ctx => new OutgoingMessage(ctx, this.ViewModel?.User));
            otherProvider.RegisterView("FakeRowTemplate", ctx => Themes.GetSpaceView(ctx, 1, false));
            return otherProvider;
        }

        /// <summary>
        /// Called with a new view model: the panel moves its send command and subscriptions to it
        /// and the list is pointed at its AllItemsCollection.
        /// </summary>
        protected override void OnViewModelChanged(SupportMessageViewModel oldValue, SupportMessageViewModel newValue)
        {
            this.bottomPanel.SetViewModel(newValue);
            this.recycler.SetCollection(newValue.AllItemsCollection);
        }

        protected override void OnViewModelPropertyChanged(SupportMessageViewModel viewModel, PropertyChangedEventArgs args)
        {
            // Only a replaced collection reference needs a rebind; changes inside the collection
            // are left to the list itself.
            if (args.PropertyName == nameof(viewModel.AllItemsCollection))
            {
                this.recycler.SetCollection(viewModel.AllItemsCollection);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Runs its cleanup once, on the first disposing call. The collection is detached
            // before the list is disposed, and the fields are nulled so the null-conditional calls
            // above skip them afterwards.
            if (disposing && !this.Disposed)
            {
                this.recycler?.SetCollection(null);
                this.recycler?.Dispose();
                this.provider?.Dispose();
                this.recycler = null;
                this.provider = null;
            }
            base.Dispose(disposing);
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            var act = (MainActivity)this.Context;
            // The focused field is read before the event is passed on, so the check below uses the
            // focus as it was when the touch arrived.
            var focused = act.CurrentFocusBase as MyEditText;
            // The event always reaches the children first; the keyboard handling below only adds
            // to it and returns the same result.
            var result = base.DispatchTouchEvent(e);

            if (e.Action == MotionEventActions.Down)
            {
                this.downTime = DateTime.UtcNow;
                this.downPosition = new Point(e.RawX, e.RawY);
            }

            if (e.Action == MotionEventActions.Up)
            {
                if (focused != null)
                {
                    var distance = this.downPosition.Distance(new Point(e.RawX, e.RawY));
                    // A tap counts only if the finger moved at most 20 dp and was held at most 200
                    // ms; anything else, such as scrolling the list, leaves the keyboard open.
                    if (distance > this.Context.ToPixels(20) || DateTime.UtcNow - this.downTime > TimeSpan.FromMilliseconds(200))
                    {
                        return result;
                    }

                    // Bounds of the bottom panel in its parent's coordinates, built from Left,
                    // Top, Width and Height.
                    var keyboard = new Rectangle(
                        this.bottomPanel.Left,
                        this.bottomPanel.Top,
                        this.bottomPanel.Width,
                        this.bottomPanel.Height);

                    var location = new int[2];
                    this.bottomPanel.GetLocationOnScreen(location);

                    // Raw screen coordinates are moved into the parent's coordinates by
                    // subtracting the panel's screen position and adding its Left and Top.
                    // Example: Top 1500, screen Y 1600 and RawY 1550 give 1450, above the panel,
                    // so the keyboard is hidden and focus cleared.
                    if (!keyboard.Contains(e.RawX + this.bottomPanel.Left - location[0], e.RawY + this.bottomPanel.Top - location[1]))
                    {
                        this.Context.HideKeyboard(focused);
                        act.Window.DecorView.ClearFocus();
                    }
                }
            }

            return result;
        }

        #endregion

        #region Private Classes

        /// <summary>
        /// Bottom input row: an edit field that widens to fill the row and a fixed-size send
        /// button, with a fading gradient painted above it.
        /// </summary>
        private sealed class SupportMessagePanelWidget : LinearLayout
        {
            /// <summary>
            /// Height of the gradient strip in pixels, five percent of the sub-page width; a width
            /// of 360 gives 18 units before conversion.
            /// </summary>
            static readonly int GradientHeight = (int)((double)Const.SubPage.Width * 0.05).ToPixels();

            private readonly EditText editTextView;

            private readonly TextButton sendButtonView;

            private SupportMessageViewModel viewModel;

            private GradientDrawable gradient;

            private bool attached;

            public SupportMessagePanelWidget(Context context)
                : base(context)
            {
                this.Orientation = Orientation.Horizontal;
                this.SetBackgroundColor(Themes.DarkBackgroundColor);

                this.sendButtonView = new TextButton(context)
                                          {
                                              Typeface = Themes.Bold,
                                              Gravity = GravityFlags.Center,
                                              Text = AppResources.Send
                                          };
                this.sendButtonView.SetVisualStyle(Themes.BlueNormalColor, Themes.BluePressedColor);
                this.sendButtonView.SetTextColor(Themes.WhiteFontColor);
                this.sendButtonView.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
                this.sendButtonView.SetPadding(Themes.Spacing / 4, 0, Themes.Spacing / 4, 0);

                // Hiding the keyboard for this field is done by the renderer's DispatchTouchEvent,
                // which looks for a focused MyEditText.
                this.editTextView = new MyEditText(context)
                                        {
                                            Hint = AppResources.CommentPlaceholder,
                                            Typeface = Themes.Regular,
                                            AutohideByXamarinForms = false,
                                        };
                this.editTextView.SetBackgroundColor(Themes.ReviewBackColor);
                this.editTextView.SetHintTextColor(Themes.GreyFontColor);
                this.editTextView.SetTextColor(Themes.DarkFontColor);
                this.editTextView.SetPadding(Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4, Themes.Spacing / 4);
                this.editTextView.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
                this.editTextView.SetMinimumHeight(Const.ReviewComment.CommentSendHeight.ToPixels());
                // The field grows with its text up to five lines; the minimum height matches the
                // send button's height.
                this.editTextView.SetMaxLines(5);

                // Width 0 with weight 1 gives the field all width left after the fixed-width send
                // button.
                this.AddView(this.editTextView, new LayoutParams(0, LayoutParams.WrapContent) { Weight = 1f });
                this.AddView(
                    this.sendButtonView,
                    new LayoutParams(Const.ReviewComment.CommentSendWidth.ToPixels(), Const.ReviewComment.CommentSendHeight.ToPixels()) { Weight = 0f });

                this.SetPadding(Themes.Spacing / 2, Themes.Spacing / 2, Themes.Spacing / 2, Themes.Spacing / 2);
            }

            protected override void OnDraw(Canvas canvas)
            {
                base.OnDraw(canvas);

                // The bounds sit at negative Y, so the gradient is drawn in the strip directly
                // above the panel, going from transparent at the top to the light gradient color
                // at the panel's edge.
                this.gradient.Bounds = new Rect(0, -GradientHeight, canvas.Width, 0);
                this.gradient.Draw(canvas);
            }

            public void SetViewModel(SupportMessageViewModel vm)
            {
                // The send button runs the view model's SaveCommand. If the panel is already
                // attached, the handlers move from the old view model to the new one.
                this.sendButtonView.Command = vm.SaveCommand;
                if (this.attached)
                {
                    // Subscribe runs before the field is replaced, because it unhooks from the
                    // view model still held in this.viewModel and then hooks the new one. When
                    // detached, only the field changes and OnAttachedToWindow subscribes later.
                    this.Subscribe(vm);
                }
                this.viewModel = vm;
            }

            protected override void OnAttachedToWindow()
            {
                base.OnAttachedToWindow();

                // The gradient lives only while the panel is attached: created here and disposed
                // on detach, so a panel attached again gets a new one.
                this.gradient = new GradientDrawable(
                    GradientDrawable.Orientation.TopBottom,
                    new[] { (int)Color.Transparent, (int)Themes.GradientLightColor });

                this.Subscribe(this.viewModel);
                this.attached = true;
            }

            protected override void OnDetachedFromWindow()
            {
                base.OnDetachedFromWindow();

                this.gradient.Dispose();

                this.Subscribe(null);
                this.attached = false;
            }

            /// <summary>
            /// Copies each edit into the view model, then enables the send button only while
            /// SaveCommand can execute for the current text.
            /// </summary>
            private void OnTextChanged(object sender, TextChangedEventArgs args)
            {
                this.viewModel.MyText = this.editTextView.Text;
                this.sendButtonView.Enabled = this.viewModel?.SaveCommand.CanExecute(null) ?? false;
            }

            /// <summary>
            /// Always unhooks from the stored view model first, then hooks the given one, so
            /// passing null only unsubscribes. The field's TextChanged handler is attached only
            /// together with a view model.
            /// </summary>
            private void Subscribe(INotifyPropertyChanged vm)
            {
                if (this.viewModel != null)
                {
                    this.editTextView.TextChanged -= this.OnTextChanged;
                    this.viewModel.PropertyChanged -= this.OnPropertyChanged;
                }

                if (vm != null)
                {
                    this.editTextView.TextChanged += this.OnTextChanged;
                    vm.PropertyChanged += this.OnPropertyChanged;
                }
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                var vm = (SupportMessageViewModel)sender;
                // Only a cleared MyText is pushed back into the field, such as when the view model
                // resets it; other values are not copied back, since the field is the source of
                // the text.
                if (args.PropertyName == nameof(vm.MyText))
                {
                    if(string.IsNullOrEmpty(vm.MyText))
                        this.editTextView.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Bubble for a message from support: icon on the left, a tail pointing at it, then the
        /// bubble, with extra right padding leaving room opposite outgoing bubbles.
        /// </summary>
        private sealed class IncomingMessage : LinearLayout, ICellView
        {
            private readonly LinearLayout messageLayout;

            private readonly ImageView icon;

            private readonly TextView name;

            private readonly TextView elapsed;

            private readonly TextView message;

            public IncomingMessage(Context context) : base(context)
            {
                this.Orientation = Orientation.Horizontal;
                this.SetPadding(Themes.Spacing, 0, Themes.Spacing * 3, 0);

                this.messageLayout = new LinearLayout(context);
                this.messageLayout.Orientation = Orientation.Vertical;
                this.messageLayout.SetBackground(Themes.ReviewBackColor.GetRoundedDrawable(Themes.Spacing));
                this.messageLayout.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

                this.icon = new ImageView(context);
                this.icon.SetImageResource(Resource.Drawable.AnonymIcon);

                this.name = new TextView(context)
                                {
                                    Typeface = Themes.Bold,
                                    Gravity = GravityFlags.CenterVertical,
                                    Ellipsize = TextUtils.TruncateAt.End,
                                };
                this.name.SetTextColor(Themes.BlueFontColor);
                this.name.SetTextSize(ComplexUnitType.Dip, (float)Fonts.ExtraLargeFontSize);
                this.name.SetMaxLines(1);

                this.elapsed = new TextView(context) { Gravity = GravityFlags.CenterVertical | GravityFlags.Left, Typeface = Themes.Bold };
                this.elapsed.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
                this.elapsed.SetTextColor(Themes.GreyFontColor);

                this.message = new TextView(context) { Gravity = GravityFlags.FillHorizontal, Typeface = Themes.Regular };
                this.message.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
                this.message.SetTextColor(Themes.DarkFontColor);

                // The sender name is fixed for every incoming message; only time and text change
                // per item.
                this.name.Text = AppResources.SupportMessageSupportSenderName;
            }

            /// <summary>
            /// Arranges the children made in the constructor. The icon and tail are square to the
            /// header height, and the bubble takes the rest of the width with weight 1.
            /// </summary>
            public void PopulateLayout()
            {
                this.messageLayout.AddView(
                    this.name,
                    new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                this.messageLayout.AddView(
                    this.elapsed,
                    new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                this.messageLayout.AddView(
                    this.message,
                    new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));

                this.AddView(
                    this.icon,
                    new LinearLayout.LayoutParams(
                        Const.ReviewComment.ReviewHeaderHeight.ToPixels(),
                        Const.ReviewComment.ReviewHeaderHeight.ToPixels(),
                        0f));
                this.AddView(
                    new TriangleView(base.Context, true),
                    new LinearLayout.LayoutParams(Themes.Spacing, Const.ReviewComment.ReviewHeaderHeight.ToPixels(), 0f));
                this.AddView(this.messageLayout, new LayoutParams(0, LayoutParams.WrapContent, 1f));
            }

            public void UpdateData(object data)
            {
                // The item must be a SupportMessage; the time is shown through ElapsedTime and the
                // text as given.
                var sm = (SupportMessage)data;
                this.elapsed.Text = ElapsedTime.Convert(sm.ElapsedTime);
                this.message.Text = sm.Text;
            }
        }

        /// <summary>
        /// Bubble for the user's own message, mirrored from IncomingMessage: extra left padding,
        /// bubble, tail pointing right, then the user's avatar.
        /// </summary>
        private sealed class OutgoingMessage : LinearLayout, ICellView
        {
            private readonly LinearLayout messageLayout;

            private readonly LinearLayout nickLayout;

            private readonly AvatarWidget avatar;

            private readonly TextView level;

            private readonly TextView nickname;

            private readonly TextView elapsed;

            private readonly TextView message;

            public OutgoingMessage(Context context, MyUserData user) : base(context)
            {
                this.Orientation = Orientation.Horizontal;
                this.SetPadding(3 * Themes.Spacing, 0, Themes.Spacing, 0);

                this.messageLayout = new LinearLayout(context);
                this.messageLayout.Orientation = Orientation.Vertical;
                this.messageLayout.SetBackground(Themes.ReviewBackColor.GetRoundedDrawable(Themes.Spacing));
                this.messageLayout.SetPadding(Themes.Spacing, Themes.Spacing, Themes.Spacing, Themes.Spacing);

                this.avatar = new AvatarWidget(context);

                this.level = new TextView(context) { Typeface = Themes.Bold, Gravity = GravityFlags.CenterVertical };
                this.level.SetTextColor(Themes.BlueFontColor);
                this.level.SetTextSize(ComplexUnitType.Dip, (float)Fonts.ExtraLargeFontSize);

                this.nickname = new TextView(context)
                                    {
                                        Typeface = Themes.Bold,
                                        Gravity = GravityFlags.CenterVertical,
                                        Ellipsize = TextUtils.TruncateAt.End,
                                    };
                this.nickname.SetTextColor(Themes.DarkFontColor);
                this.nickname.SetTextSize(ComplexUnitType.Dip, (float)Fonts.ExtraLargeFontSize);
                this.nickname.SetMaxLines(1);

                this.nickLayout = new LinearLayout(context);
                this.nickLayout.Orientation = Orientation.Horizontal;

                this.elapsed = new TextView(context) { Gravity = GravityFlags.CenterVertical | GravityFlags.Left, Typeface = Themes.Bold };
                this.elapsed.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
                this.elapsed.SetTextColor(Themes.GreyFontColor);

                this.message = new TextView(context) { Gravity = GravityFlags.FillHorizontal, Typeface = Themes.Regular };
                this.message.SetTextSize(ComplexUnitType.Dip, (float)Fonts.MediumFontSize);
                this.message.SetTextColor(Themes.DarkFontColor);

                // Level, nickname and avatar are set once here from the user given at creation;
                // UpdateData does not change them.
                this.nickname.Text = user.Nickname;
                this.level.Text = user.Level.ToString();
                this.avatar.SetData(user.SmallAvatarUrl, null);

                this.SetMinimumWidth(Const.SubPage.Width.ToPixels());
            }

            public void PopulateLayout()
            {
                // Header line of the bubble: level, a half-spacing gap, then the nickname.
                this.nickLayout.AddView(this.level);
                this.nickLayout.AddView(Themes.GetSpaceView(base.Context, Themes.Spacing / 2, true));
                this.nickLayout.AddView(this.nickname);

                this.messageLayout.AddView(this.nickLayout, new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                this.messageLayout.AddView(this.elapsed, new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
                this.messageLayout.AddView(this.message, new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));

                var messageListLayout = new LinearLayout(base.Context);
                messageListLayout.Orientation = Orientation.Horizontal;
                messageListLayout.AddView(this.messageLayout, new LinearLayout.LayoutParams(0, LayoutParams.WrapContent, 1f));
                messageListLayout.AddView(
                    new TriangleView(base.Context, false),
                    new LinearLayout.LayoutParams(Themes.Spacing, Const.ReviewComment.ReviewHeaderHeight.ToPixels(), 0f));
                messageListLayout.AddView(
                    this.avatar,
                    new LinearLayout.LayoutParams(
                        Const.ReviewComment.ReviewHeaderHeight.ToPixels(),
                        Const.ReviewComment.ReviewHeaderHeight.ToPixels(),
                        0f));

                // A spacer with weight 1 takes the free width on the left, pushing the wrapped
                // bubble group to the right edge.
                this.AddView(Themes.GetSpaceView(base.Context, 0, true), new LayoutParams(0, LayoutParams.WrapContent, 1f));
                this.AddView(messageListLayout, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent));
            }

            public void UpdateData(object data)
            {
                var sm = (SupportMessage)data;
                this.elapsed.Text = ElapsedTime.Convert(sm.ElapsedTime);
                this.message.Text = sm.Text;
            }
        }

        /// <summary>
        /// Draws the small triangular tail joining a bubble to its icon or avatar, filled with the
        /// bubble's background color so the two look like one shape.
        /// </summary>
        private class TriangleView : View
        {
            /// <summary>
            /// True puts the triangle's base on the right edge with its tip pointing left, for
            /// incoming messages; false mirrors it for outgoing ones.
            /// </summary>
            private readonly bool toLeft;
            readonly Paint paint = new Paint();

            public TriangleView(Context context, bool toLeft) : base(context)
            {
                this.toLeft = toLeft;
                this.paint.Color = Themes.ReviewBackColor;
                this.paint.SetStyle(Paint.Style.Fill);
            }

            public override void Draw(Canvas canvas)
            {
                base.Draw(canvas);
                // Sizes come from Themes.Spacing with integer division. Example: spacing 30 gives
                // width 18 and height 40; on a 60-pixel-tall canvas the triangle runs from 10 to
                // 50, with its tip at 30.
                var width = Themes.Spacing * 3 / 5;
                var height = Themes.Spacing * 4 / 3;
                // Despite its name this is the triangle's top offset, which centers it vertically
                // in the view.
                var center = (canvas.Height - height) / 2;

                var path = new Path();
                path.SetFillType(Path.FillType.EvenOdd);
                if (this.toLeft)
                {
                    path.MoveTo(canvas.Width, center);
                    path.LineTo(canvas.Width, center + height);
                    path.LineTo(canvas.Width - width, center + height / 2);
                }
                else
                {
                    path.MoveTo(0, center);
                    path.LineTo(0, center + height);
                    path.LineTo(width, center + height / 2);
                }

                path.Close();
                canvas.DrawPath(path, this.paint);
            }
        }
        #endregion
    }
}
