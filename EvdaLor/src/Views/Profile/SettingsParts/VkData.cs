/*
 * Shows the profile's full name, age and city as three stacked labels on the review background.
 * Each label binds by path to the inherited ProfileSettingsViewModel context.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.ViewModels.Profile;
using Xamarin.Forms;

namespace EvdaLor.Views.Profile.SettingsParts
{
    class VkData : StackLayout
    {
        public VkData()
        {
            Padding = General.Padding;
            Spacing = 0;
            BackgroundColor = Themes.ReviewBackColor;

            ExtLabel fullname = new ExtLabel { Style = TextStyle };
            ExtLabel age = new ExtLabel { Style = TextStyle };
            ExtLabel city = new ExtLabel { Style = TextStyle };

            fullname.SetBinding<ProfileSettingsViewModel>(Label.TextProperty, vm => vm.Fullname);
            age.SetBinding<ProfileSettingsViewModel>(Label.TextProperty, vm => vm.Age);
            city.SetBinding<ProfileSettingsViewModel>(Label.TextProperty, vm => vm.City);

            Children.Add(fullname);
            Children.Add(age);
            Children.Add(city);
        }

        /// <summary>
        /// Static initializers run before the first instance constructor, so this style is ready
        /// even though it is declared below the constructor.
        /// </summary>
        private static readonly Style TextStyle = (Style) Application.Current.Resources["ProfileDarkTextStyle"];
    }
}
