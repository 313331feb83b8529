/*
 * Opens the screen that matches a content item or a user, pushing view models through the main
 * page navigator. News goes straight to a details screen. A single or series gets a widget from
 * the layout factory; the widget's data is loaded before its navigation command runs, so the
 * widget picks the destination.
 */
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.ViewModels.Main;
using EvdaLor.ViewModels.Widgets;

namespace EvdaLor.Services
{
	internal class ContentItemsNavigator : IContentItemsNavigator
	{
		private readonly IUserService userService;
		private readonly ILayoutFactory layoutFactory;
		private readonly IMainPageNavigator mainPageNavigator;

		public ContentItemsNavigator(IUserService userService, ILayoutFactory layoutFactory, IMainPageNavigator mainPageNavigator)
		{
			this.userService = userService;
			this.layoutFactory = layoutFactory;
			this.mainPageNavigator = mainPageNavigator;
		}

		/// <summary>
		/// Items that are not News, Single or Series match no branch, and the task completes
		/// without navigating.
		/// </summary>
		public async Task NavigateToAsync(IContentItem item)
		{
			var news = item as News;
			if (news != null)
			{
				await mainPageNavigator.PushScreenAsync<NewsDetailsViewModel>(
					vm => vm.News = news);
				return;
			}
			var single = item as Single;
			if (single != null)
			{
				// A single opens in the context of its default series.
				var wiget = (SingleWidget)layoutFactory.GetWiget(single, single.DefaultSeriesId, ShelfType.None);
				await wiget.LoadData(false);
				await ((AsyncCommand)wiget.NavigateToContentCommand).Execute(wiget);
				return;
			}
			var series = item as Series;
			if (series != null)
			{
				var wiget = (SeriesWidget)layoutFactory.GetWiget(series);
				await wiget.LoadData(false);
				await ((AsyncCommand)wiget.NavigateToContentCommand).Execute(wiget);
			}
		}

		public Task NavigateToProfileAsync(User user)
		{
			var userId = userService.UserId;
			// The signed-in user gets the own-profile screen with no initializer; any other user
			// is handed to the other profile screen.
			if (user.Id == userId)
			{
				return mainPageNavigator.PushScreenAsync<ViewModels.Profile.MyProfileSubViewModel>(null);
			}
			return mainPageNavigator.PushScreenAsync<ViewModels.Profile.UserProfileViewModel>(
				vm => vm.UserData = user);
		}
	}
}
