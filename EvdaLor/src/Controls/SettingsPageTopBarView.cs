/*
 * Header bar for settings pages, placed with the shared sub-page top-bar bounds. A back button
 * sits at the left and a translucent-white "Save" text button is right-aligned. Optional centered
 * content can be added between them. The back button binds to the bar's BackCommand, which in turn
 * binds to the view model's BackCommand. SaveCommand has no binding here, so the page must set it.
 */
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
  [ContentProperty("Content")]
  class SettingsPageTopBarView : AbsoluteLayout
  {
    private View content;
    /// <summary>
    /// The default back icon is the close icon.
    /// </summary>
    public SettingsPageTopBarView() : this("ico_close.png") { }

    public SettingsPageTopBarView(string icon)
    {
      BackgroundColor = backgroundColor;
      Padding = new Thickness(0, 0, General.Spacing, 0);
      SetValue(LayoutBoundsProperty, SubPage.TopBarBounds);
      SetValue(LayoutFlagsProperty, SubPage.Flags);

      // With the bar as its context, the button reads the bar's BackCommand, not the view model's.
      var backButton = new BackButton(icon) { BindingContext = this };
      var saveButton = new TextButton
      {
        Text = AppResources.Save,
        FontSize = Fonts.MediumFontSize,
        FontFamily = Fonts.RegularFont,
        TextColor = Color.White,
        NormalColor = Color.White.MultiplyAlpha(0.3),
        InvertColors = true
      };
      saveButton.SetBinding(TouchView.CommandProperty, (SettingsPageTopBarView b) => b.SaveCommand);

      backButton.SetBinding(TouchView.CommandProperty, (SettingsPageTopBarView b) => b.BackCommand);
      // The bar inherits the page's BindingContext, so this binding pulls BackCommand from an
      // ISubPageViewModel. Without it, BackCommand stays null.
      this.SetBinding(BackCommandProperty, (ISubPageViewModel vm) => vm.BackCommand);
      Children.Add(backButton);
      // Here x=1 with PositionProportional pins the button to the right edge. The width is
      // AutoSize, and a height of 1 with HeightProportional fills the bar's height.
      Children.Add(saveButton, new Rectangle(1, 0, AutoSize, 1), AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.HeightProportional);
      
    }

    /// <summary>
    /// Read once when the type is initialised, so HeaderColor must already be in the application
    /// resources by then.
    /// </summary>
    private static readonly Color backgroundColor = (Color)Application.Current.Resources["HeaderColor"];

    public View Content
    {
      get { return content; }
      set
      {
        // The previous content is removed first, so the bar holds at most one content view.
        if (content != null)
          Children.Remove(content);
        content = value;
        if (content != null)
          Children.Add(content, new Rectangle(0.5, 0.5, 0.8, 1), AbsoluteLayoutFlags.All);
      }
    }

    public static readonly BindableProperty BackCommandProperty = 
      BindableProperty.Create("BackCommand", typeof(ICommand), typeof(SettingsPageTopBarView), default(ICommand), BindingMode.OneWay);

    public ICommand BackCommand
    {
      get { return (ICommand) GetValue(BackCommandProperty); }
      set { SetValue(BackCommandProperty, value); }
    }
    
    public static readonly BindableProperty SaveCommandProperty = 
      BindableProperty.Create("SaveCommand", typeof(ICommand), typeof(SettingsPageTopBarView), default(ICommand), BindingMode.OneWay);

    public ICommand SaveCommand
    {
      get { return (ICommand) GetValue(SaveCommandProperty); }
      set { SetValue(SaveCommandProperty, value); }
    }
  }
}
