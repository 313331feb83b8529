/*
 * Builds another user's profile page. Profile content fills the whole page, and a top bar is
 * layered over it. The top bar holds a centred horizontal header with the level badge next to the
 * nickname. Both labels take their text from the inherited UserProfileViewModel binding context.
 */
using Xamarin.Forms;

using EvdaLor.Controls;
using EvdaLor.Const;
using EvdaLor.ViewModels.Profile;

namespace EvdaLor.Views.Profile
{
	class NativeUserProfilePageView: SubPageView
	{
		public NativeUserProfilePageView ()
		{
			// A horizontal stack centred on the page keeps the fixed-size level badge and the name
			// together as one group.
			var headerConent = new StackLayout () {
				Padding=0, 
				Spacing=General.Spacing, 
				Orientation=StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.Center, 
			};

			var levelLabel = new ExtLabel () {
				WidthRequest = Const.Profile.LevelWidth,
				HeightRequest = Const.Profile.LevelHeight,
				Style = (Style)Application.Current.Resources ["ProfileTextStyle"],
				BackgroundColor = (Color)Application.Current.Resources ["LevelColor"],
			};
			levelLabel.SetBinding<UserProfileViewModel> (Label.TextProperty, model => model.UserData.Level);

			// Tail truncation shortens a long nickname at its end instead of wrapping it and
			// enlarging the bar.
			var nameLabel = new ExtLabel () {
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)Application.Current.Resources ["ProfileTextStyle"],
				VerticalOptions = LayoutOptions.Center,
				FontSize = Fonts.ExtraLargeFontSize,
			};
			nameLabel.SetBinding<UserProfileViewModel> (Label.TextProperty, model => model.UserData.NickName);

			headerConent.Children.Add(levelLabel);
			headerConent.Children.Add(nameLabel);

			Children.Add(new NativeUserProfilePageContent(), new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
			// The top bar is added after the content, so it is drawn above it.
			Children.Add(new SubPageTopBarView(){
				Content = new ContentView(){
					Content = headerConent,
				}
			});
		}
	}
}
