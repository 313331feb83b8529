/*
 * Builds the phone shop screen with the same layout as the library page. The page sets its
 * background, adds the top bar, places a content view typed to ShopViewModel in the portrait
 * content bounds, and adds the cache activity indicator last so it draws above the others.
 */
using System;

using Xamarin.Forms.Xaml;
using Xamarin.Forms;

using EvdaLor.Mvvm;
using EvdaLor.Controls;
using EvdaLor.Views;
using EvdaLor.ViewModels;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Main.Phone
{
    internal class PhoneShopPage : SubPageView
    {
        #region constructors .................................................

        public PhoneShopPage()
        {
            this.BackgroundColor = Const.Themes.PageBackMediumColor;

            Children.Add(new RootPageTopBarView());
            Children.Add(new PhoneShopPageContent(), Const.RootPage.PortraitContentBounds, Const.RootPage.Flags);
            Children.Add(NativeContentView<ShopViewModel>.GetCacheActivityIndicator());
        }

        #endregion
    }

    /// <summary>
    /// The constructor is empty, so the generic NativeContentView base for ShopViewModel supplies
    /// all behaviour.
    /// </summary>
    internal class PhoneShopPageContent : NativeContentView<ShopViewModel>
    {
        public PhoneShopPageContent()
        {

        }
    }
}
