/*
 * Header bar that shows a centered logo image and a back button. On non-phones it also adds a
 * close button. Both buttons run BackCommand. IsBackVisible and BackCommand bind to the view
 * model's members of the same name. The bindable properties are registered with SubPageTopBarView
 * as their declaring type.
 */
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
  class SubPageImageTopBar : AbsoluteLayout
  {
    public SubPageImageTopBar()
    {
      Padding = 0;
      BackgroundColor = backgroundColor;
      SetValue(LayoutBoundsProperty, SubPage.TopBarBounds);
      SetValue(LayoutFlagsProperty, SubPage.Flags);

      var backButton = new BackButton { BindingContext = this };
      // The typed lambda only supplies the path "BackCommand". It resolves by name on this bar,
      // because the button's context is this bar.
      backButton.SetBinding(TouchView.CommandProperty, (SubPageTopBarView b) => b.BackCommand);
      backButton.SetBinding(IsVisibleProperty, (SubPageTopBarView b) => b.IsBackVisible);

      var image = new Image { Aspect = Aspect.AspectFill, Source = "ico_logo.png" };
      // The position is proportional (centered) but the size is absolute, in units taken from
      // SubPage.MenuLogoWidth and MenuLogoHeight.
      Children.Add(image, new Rectangle(0.5, 0.5, SubPage.MenuLogoWidth, SubPage.MenuLogoHeight), AbsoluteLayoutFlags.PositionProportional);

      this.SetBinding(IsBackVisibleProperty, (ISubPageViewModel vm) => vm.IsBackVisible);
      this.SetBinding(BackCommandProperty, (ISubPageViewModel vm) => vm.BackCommand);
      // Added after the image, so the back button is drawn above it.
      Children.Add(backButton);

      // The close button appears only when IsBackVisible is false, inverted through the InvertBool
      // converter. Exactly one of the two buttons shows at a time.
      if (General.IsPhone == false)
      {
        var closeButton = new CloseButton { BindingContext = this };
        closeButton.SetBinding(TouchView.CommandProperty, (SubPageTopBarView b) => b.BackCommand);
        closeButton.SetBinding(IsVisibleProperty, (SubPageTopBarView b) => b.IsBackVisible, converter: (IValueConverter)Application.Current.Resources["InvertBool"]);
        Children.Add(closeButton);
      }
    }

    private static readonly Color backgroundColor = (Color)Application.Current.Resources["HeaderColor"];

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
