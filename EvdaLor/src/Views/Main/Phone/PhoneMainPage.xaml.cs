/*
 * Hands the page's Container to a MainViewModel as its page presenter, and hides the app when a
 * back press is not handled by the base page. On "LockUI" and "UnlockUI" messages from
 * Application, it adds or removes a dimmed overlay with a spinner. Both handlers queue their work
 * on MainThread and share uiLocker, so a repeated lock adds nothing and an unlock without a lock
 * does nothing.
 */
using System;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Phone
{
  public partial class PhoneMainPage 
  {
    /// <summary>
    /// Non-null only while the overlay is in Layout.
    /// </summary>
    private ContentView uiLocker;


    public PhoneMainPage()
    {
      InitializeComponent();
      MessagingCenter.Subscribe<Application>(this, "LockUI", OnLockUI);
      MessagingCenter.Subscribe<Application>(this, "UnlockUI", OnUnlockUI);
    }

    protected override void OnBindingContextChanged()
    {
      base.OnBindingContextChanged();
      // Any binding context other than a MainViewModel is ignored.
      var model = BindingContext as MainViewModel;
      if (model != null)
        model.PagePresenter = Container;
    }

    public override void InvokeBackGesture()
    {
      OnBackButtonPressed();
    }

    protected override bool OnBackButtonPressed()
    {
      // Returning true marks the press as handled either way.
      if (!base.OnBackButtonPressed())
        DependencyService.Get<IDeviceScreenManager>().HideApplication();
      return true;
    }

    private void OnLockUI(Xamarin.Forms.Application application)
    {
      MainThread.Enqueue(() =>
      {
        if (uiLocker != null)
          return;

        uiLocker = new ContentView
        {
          BackgroundColor = Const.Themes.DarkFontColor.MultiplyAlpha(0.3)
        };

        // The empty tap recognizer makes the overlay catch taps, so controls beneath cannot be
        // used.
        uiLocker.GestureRecognizers.Add(new TapGestureRecognizer());
        uiLocker.Content = new ActivityIndicator
        {
          IsRunning = true,
          IsVisible = true,
          HorizontalOptions = LayoutOptions.Center,
          VerticalOptions = LayoutOptions.Center
        };

        // Position (0,0) is absolute and size 1×1 is proportional, so the overlay covers the whole
        // layout.
        Layout.Children.Add(uiLocker, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.SizeProportional);
      });
    }

    private void OnUnlockUI(Xamarin.Forms.Application application)
    {
      MainThread.Enqueue(() =>
      {
        if (uiLocker == null)
          return;

        Layout.Children.Remove(uiLocker);
        // Clearing the field lets the next lock build a fresh overlay.
        uiLocker = null;
      });
    }
  }
}
