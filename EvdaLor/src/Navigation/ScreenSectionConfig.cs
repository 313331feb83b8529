/*
 * Builds the fixed list of five sections once as a singleton, using the iOS shop view model on
 * iOS. The start section has an empty title with its title hidden, and it is the initial section.
 */
using System.Collections.Generic;
using EvdaLor.Localization;
using EvdaLor.ViewModels.Main;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
	internal class ScreenSectionConfig : IScreenSectionConfig
	{
		public static readonly IScreenSectionConfig Instance = new ScreenSectionConfig();

		private ScreenSectionConfig()
		{
			var shopType = typeof(ShopViewModel);
			if (Device.OS == TargetPlatform.iOS)
			{
				shopType = typeof(iOSShopViewModel);
			}
			
			Sections = new List<ISection>
			{
			    new ScreenSection(AppResources.Shop, "ico_nav_shop", SectionType.Shop, shopType),
			    new ScreenSection(AppResources.Library, "ico_nav_library", SectionType.Library, typeof(LibraryViewModel), needAuth: true),
				new ScreenSection("", "ico_nav_main", SectionType.Stat, typeof(StartViewModel),false),
				new ScreenSection(AppResources.Hero, "ico_nav_heroes", SectionType.Hero, typeof(HeroViewModel)),
				new ScreenSection(AppResources.Profile, "ico_nav_profile", SectionType.Profile, typeof(ViewModels.Profile.MyProfileRootViewModel), needAuth: true)
			};
		}

		/// <summary>
		/// Index 2 is the StartViewModel section, so reordering the list changes the initial
		/// section.
		/// </summary>
		public ISection InitialSection => Sections[2];

		public IReadOnlyList<ISection> Sections { get; private set; }
	}
}
