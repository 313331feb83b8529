/*
 * Search page top bar. It builds the base bar with false, so on non-phones the close slot is a
 * back-style close button. It also adds a settings button.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace EvdaLor.Controls
{
  class SearchPageTopBar : SubPageTopBarView
  {
    public SearchPageTopBar() : base(false)
    {
      // The button's context is this bar, so it runs whatever SettingsCommand is set on the bar.
      var settings = new CloseButton("ico_search_settings.png") {BindingContext = this};
      settings.SetBinding(TouchView.CommandProperty, (SearchPageTopBar b) => b.SettingsCommand);
      Children.Add(settings);
    }

    public static readonly BindableProperty SettingsCommandProperty = 
      BindableProperty.Create("SettingsCommand", typeof(ICommand), typeof(SearchPageTopBar));

    public ICommand SettingsCommand
    {
      get { return (ICommand) GetValue(SettingsCommandProperty); }
      set { SetValue(SettingsCommandProperty, value); }
    }
  }
}
