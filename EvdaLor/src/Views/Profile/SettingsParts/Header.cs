/*
 * Stacks the personal-data title over its smaller details line, both taken from localized
 * resources, with no spacing or padding between or around them.
 */
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using Xamarin.Forms;

namespace EvdaLor.Views.Profile.SettingsParts
{
    class Header : StackLayout
    {
        public Header()
        {
            Spacing = 0;
            Padding = 0;

            // The title uses the large dark style and the details use the small dark style.
            Children.Add(new ExtLabel
            {
                Text = AppResources.ProfilePersonalData,
                Style = (Style)Application.Current.Resources["LargeSansRegularDarkLabelStyle"]
            });

            Children.Add(new ExtLabel
            {
                Text = AppResources.ProfilePersonalDataDetails,
                Style = (Style)Application.Current.Resources["SmallSansRegularDarkLabelStyle"]
            });
        }
    }
}
