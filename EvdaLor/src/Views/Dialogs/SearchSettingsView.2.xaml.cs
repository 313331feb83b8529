/*
 * Builds a vertical panel of three toggle rows for the Series, Singles and Players search groups
 * on a SearchSettingsViewModel. Each row's command flips one boolean on the panel's binding
 * context and does nothing when that context is not a SearchSettingsViewModel. Each row shows a
 * tick image whose visibility is bound to the same property, so the tick follows the view model
 * rather than the tap.
 */
using System.Linq.Expressions;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Dialogs;
using Xamarin.Forms;

namespace EvdaLor.Views.Dialogs
{
    using Profile = EvdaLor.Const.Profile;

    class SearchSelectLayout : StackLayout
    {
        public SearchSelectLayout()
        {
            Spacing = General.Spacing;
            Padding = 0;

            var series = new SearchGroupButton( AppResources.SearchBarGroupSeries, ( ( vm) => vm.Series ) );
            // The view model is read from BindingContext when the command runs, not when the panel
            // is built, so a context assigned later is still picked up.
            series.Command = new SyncCommand( () =>{
                                                      var vw = BindingContext as  SearchSettingsViewModel;
                                                      if (vw!=null)
                                                      {
                                                          vw.Series = !vw.Series;
                                                      }
                                                  });
            var singles = new SearchGroupButton( AppResources.SearchBarGroupSingles, ( ( vm) => vm.Singles ) );
            singles.Command = new SyncCommand( () =>
            {
                var vw = BindingContext as SearchSettingsViewModel;
                if (vw != null)
                {
                    vw.Singles = !vw.Singles;
                }
            } );

            var users = new SearchGroupButton( AppResources.SearchBarGroupPlayers, ( vm => vm.Users ) );
            users.Command = new SyncCommand( () =>
            {
                var vw = BindingContext as SearchSettingsViewModel;
                if (vw != null)
                {
                    vw.Users = !vw.Users;
                }
            } );
            // The order in which rows are added is the order they are stacked, top to bottom.
            Children.Add( series );
            Children.Add( singles );
            Children.Add( users );
        }

        class SearchGroupButton : TouchView
        {
            private readonly string title;
            /// <summary>
            /// Property selector used as the binding path for the tick's visibility; the boxed
            /// boolean must convert to IsVisible.
            /// </summary>
            private readonly Expression<System.Func<SearchSettingsViewModel, object>> bindingPath;

            public SearchGroupButton(string title, Expression<System.Func<SearchSettingsViewModel, object>> bindingPath)
            {
                this.title = title;
                this.bindingPath = bindingPath;
                HeightRequest = General.AuthButtonHeight;
                WidthRequest = Profile.ProfileSettingsPanelWidth;
                NormalColor = Const.Themes.ReviewBackColor;
                // The starting background is 0.2 darker in luminosity than NormalColor.
                BackgroundColor = Const.Themes.ReviewBackColor.AddLuminosity(-0.2);
            }

            protected override View CreateContent()
            {
                var result = new AbsoluteLayout();
                result.Padding = General.LeftRightPadding;
                var imgCheck = new Image { Source = "ico_tick_blue.png"};
                // Binds against the button's binding context, which it inherits from the panel.
                imgCheck.SetBinding( IsVisibleProperty, bindingPath);

                var text = new ExtLabel { Style = (Style) Application.Current.Resources[ "MediumSansBoldDarkStartLabelStyle" ] };
                text.Text = title;

                // Proportional flags make the label fill the whole row.
                result.Children.Add( text, new Rectangle { X = 0, Y = 0.5, Width = 1, Height = 1 }, AbsoluteLayoutFlags.All);

                // The tick is placed at the right edge and centred vertically, at a fixed size of
                // General.Spacing on each side.
                result.Children.Add( imgCheck , new Rectangle { X = 1, Y = 0.5, Width = General.Spacing, Height = General.Spacing }, AbsoluteLayoutFlags.PositionProportional );

                return result;
            }
        }
    }
}
