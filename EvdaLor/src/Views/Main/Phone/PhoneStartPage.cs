/*
 * Builds the phone start page from a themed background, the root top bar, the start content placed
 * at the portrait content bounds, and a cache activity indicator added last.
 */
using Xamarin.Forms;
using EvdaLor.Mvvm;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.ViewModels.Main;

namespace EvdaLor.Views.Main.Phone
{
	class PhoneStartPage : SubPageView
	{
		public PhoneStartPage()
		{
			BackgroundColor = Themes.PageBackMediumColor;

			Children.Add(new RootPageTopBarView());
			Children.Add(new PhoneStartPageContent(), RootPage.PortraitContentBounds, RootPage.Flags);
			Children.Add(NativeContentView<StartViewModel>.GetCacheActivityIndicator());

		}
	}
}
