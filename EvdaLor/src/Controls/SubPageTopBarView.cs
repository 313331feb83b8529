/*
 * Standard sub-page header bar. A back button is bound to the view model's BackCommand and
 * IsBackVisible. On non-phones a close button shows when back is hidden. Optional centered content
 * (usually a title) can be placed in the middle. Tapping that content scrolls OnTapScroller back
 * to its start.
 */
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
  [ContentProperty("Content")]
  class SubPageTopBarView : AbsoluteLayout
  {
    private View content;
    /// <summary>
    /// The default places a CloseButton in the close slot.
    /// </summary>
    public SubPageTopBarView() : this(true) {}

    public SubPageTopBarView(bool addCloseAtRight)
    {
      BackgroundColor = backgroundColor;
      Padding = 0;
      SetValue(LayoutBoundsProperty, SubPage.TopBarBounds);
      SetValue(LayoutFlagsProperty, SubPage.Flags);

      var backButton = new BackButton { BindingContext = this };
      backButton.SetBinding(TouchView.CommandProperty, (SubPageTopBarView b) => b.BackCommand);
      backButton.SetBinding(IsVisibleProperty, (SubPageTopBarView b) => b.IsBackVisible);

      if (General.IsPhone == false)
      {
        // True gives a CloseButton; false gives a BackButton with the close icon. Either way it
        // runs BackCommand and shows only while IsBackVisible is false.
        TouchView closeButton = addCloseAtRight ?
          (TouchView)new CloseButton { BindingContext = this } :
          new BackButton("ico_close.png") { BindingContext = this };
        closeButton.SetBinding(TouchView.CommandProperty, (SubPageTopBarView b) => b.BackCommand);
        closeButton.SetBinding(IsVisibleProperty, (SubPageTopBarView b) => b.IsBackVisible, converter: (IValueConverter)Application.Current.Resources["InvertBool"]);
        Children.Add(closeButton);
      }

      this.SetBinding(IsBackVisibleProperty, (ISubPageViewModel vm) => vm.IsBackVisible);
      this.SetBinding(BackCommandProperty, (ISubPageViewModel vm) => vm.BackCommand);
      Children.Add(backButton);

      // Subscribed once here, so this one handler serves every content view set later. A null
      // OnTapScroller makes a tap do nothing.
      tapGestureRecognizer.Tapped += delegate
      {
        if (OnTapScroller != null)
          OnTapScroller.ScrollToStart();
      };
    }

    private static readonly Color backgroundColor = (Color)Application.Current.Resources["HeaderColor"];

    public View Content
    {
      get { return content; }
      set
      {
        if (content != null)
          Children.Remove(content);
        content = value;
        if (content != null)
        {
          // The shared recognizer is attached to each new content view so that taps on the title
          // trigger the scroll.
          content.GestureRecognizers.Add(tapGestureRecognizer);
          // Centered, at 80% of the width and the full height of the bar.
          Children.Add(content, new Rectangle(0.5, 0.5, 0.8, 1), AbsoluteLayoutFlags.All);
        }
      }
    }

    public static readonly BindableProperty OnTapScrollerProperty = 
      BindableProperty.Create("OnTapScroller", typeof(IScrollable), typeof(SubPageTopBarView), default(IScrollable), BindingMode.OneWay);
    /// <summary>
    /// A single instance is reused for all content views.
    /// </summary>
    private readonly TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
    public IScrollable OnTapScroller
    {
      get { return (IScrollable) GetValue(OnTapScrollerProperty); }
      set { SetValue(OnTapScrollerProperty, value); }
    }
    
    public static readonly BindableProperty IsBackVisibleProperty = 
      BindableProperty.Create("IsBackVisible", typeof(bool), typeof(SubPageTopBarView), false, BindingMode.OneWay);

    public static readonly BindableProperty BackCommandProperty = 
      BindableProperty.Create("BackCommand", typeof(ICommand), typeof(SubPageTopBarView), default(ICommand), BindingMode.OneWay);

    public ICommand BackCommand
    {
      get { return (ICommand) GetValue(BackCommandProperty); }
      set { SetValue(BackCommandProperty, value); }
    }
    
    public bool IsBackVisible
    {
      get { return (bool) GetValue(IsBackVisibleProperty); }
      set { SetValue(IsBackVisibleProperty, value); }
    }
  }
}
