/*
 * Builds the tablet profile screen and selects templates for its rows. The page fills itself with
 * a TabletProfilePageContent bound to MyProfileViewModel. It then layers on the cache indicator
 * and an avatar loader that shows and spins while IsAvatarLoading is true. An "AvatarChanged"
 * message sent with an Application sender shows a success flyout. TabletProfileTemplateselector
 * accepts only four item types and throws for anything else.
 */
using System;
using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.Localization;
using EvdaLor.ViewModels;
using EvdaLor.ViewModels.Main;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Profile;
using EvdaLor.ViewModels.Widgets;
using EvdaLor.ViewModels.Widgets.CollectionAdapters;
using EvdaLor.Views.Widgets.Profile;
using Xamarin.Forms;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletProfilePage : OrientedSubPageView
    {
        public TabletProfilePage()
		{
			var loader = NativeContentView<MyProfileViewModel>.GetCustomActivityIndicator();
			// Both bindings name only a path, so once the loader is added they resolve against the
			// binding context it inherits from the page.
			loader.SetBinding(IsVisibleProperty,	nameof(MyProfileViewModel.IsAvatarLoading));
			loader.SetBinding(ActivityIndicator.IsRunningProperty,	nameof(MyProfileViewModel.IsAvatarLoading));

			// Proportional bounds of 0,0,1,1 with AbsoluteLayoutFlags.All stretch the content over
			// the whole page.
			Children.Add(new TabletProfilePageContent(), new Rectangle(0,0,1,1), AbsoluteLayoutFlags.All);

			Children.Add(NativeContentView<MyProfileViewModel>.GetCacheActivityIndicator());

			Children.Add(loader);

			// The message key and the Application sender type must match what the publisher sends,
			// or the handler never runs.
			MessagingCenter.Subscribe<Application>(this, "AvatarChanged", OnAvatarChanged);
		}

	    private void OnAvatarChanged(Application app)
	    {
		    var popup = new FlyoutMessageView();
			popup.Show(this, AppResources.ProfileAvatarSuccessMessage,"ico_green_tick.png",General.Spacing,5);
		}
	}


    class TabletProfilePageContent : NativeContentView<MyProfileViewModel>
    {
        
    }

    class TabletProfileTemplateselector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; } = new DataTemplate(typeof(OwnProfileHeader));
        public DataTemplate SkinsShelfTemplate { get; set; } = new DataTemplate(typeof(SkinsShelfTabletView));
        public DataTemplate BadgesRowTemplate { get; set; } = new DataTemplate();
        
        /// <summary>
        /// Each use of the template runs this factory and builds a new title row.
        /// </summary>
        public DataTemplate BadgesTitleTemplate { get; set; } = new DataTemplate(() =>
        {
	        var container = new ContentView();

	        var titleStack = new StackLayout { Padding = General.Padding, Orientation = StackOrientation.Horizontal, HeightRequest = Shelf.HeaderHeight, WidthRequest = General.Width - General.Padding.HorizontalThickness, HorizontalOptions = LayoutOptions.CenterAndExpand};


	        var title = new ExtLabel() { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Start,
				FontSize = Fonts.ExtraLargeFontSize, FontFamily = Fonts.BoldFont, TextColor = Themes.GreyFontColor, Text = AppResources.ProfileBadgesCollection  };
			titleStack.Children.Add(title);

	        container.Content = titleStack;

	        return container;
        });

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is CollectionGroupper<AchievementViewModel>.ItemsRow)
                return BadgesRowTemplate;

            if (item is MyProfileViewModel)
                return HeaderTemplate;

            if (item is SkinsShelf)
                return SkinsShelfTemplate;

            if (item is CollectionGroupper<AchievementViewModel>.TitleRow)
                return BadgesTitleTemplate;

            // Every row must be one of the four types above; any other item, null included,
            // throws.
            throw new ArgumentOutOfRangeException(nameof(item));
        }
    }
}
