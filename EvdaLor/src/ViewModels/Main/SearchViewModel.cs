/*
 * Runs a search over series, singles and users and exposes the results as up to three grouped
 * collections for a list view. Query changes and the search and settings commands mark a search as
 * needed, and Search runs it. The searching flag allows only one pass at a time, and a request
 * made during a pass triggers another pass when it ends. Each group is a header string followed by
 * item wrappers, and every replacement of a group field is followed by NodeChanged for that group.
 * Friend commands call the friends service after an auth check and drop the friend from the list
 * on some successes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using EvdaLor.ViewModels.Dialogs;
using EvdaLor.Const;

namespace EvdaLor.ViewModels.Main
{

	internal class SearchViewModel : SubPageViewModel, IVariableSizeRowModel, IListPageViewModel, IRefreshebleViewModel
	{
		private readonly IUIFacadeService uiFacadeService;
		private readonly IUIActionsSerivice uiActionsSerivice;
		private readonly ISearchService searchService;
		private readonly IFriendsService friendsService;
		private readonly ILayoutFactory layoutFactory;

		private ObservableCollection<object> singles;
		private ObservableCollection<object> series;
		private ObservableCollection<object> users;

		private Action<string> onQueryChanged;
		private Action onSeacrh;

		private SearchState searchState;
		private string queryString;

		private ICommand showSeriesCommand;

		private ICommand removeFriendCommand;
		private ICommand sendRequestCommand;
		private ICommand cancelRequestCommand;
		private ICommand acceptRequestCommand;
		private ICommand rejectRequestCommand;
		private ICommand showProfileCommand;

		private ICommand settingsCommand;
		private ICommand searchCommand;

		/// <summary>
		/// Records that the query or settings changed since the last pass; Search clears it on
		/// entry, and if it is set again while a pass awaits, that pass ends by running Search once
		/// more.
		/// </summary>
		private bool needSearch = false;
		private bool searching = false;

		private bool searchInUsers = true;
		private bool searchInSeries = true;
		private bool searchInSingles = true;

		public SearchViewModel(
			IUIFacadeService uiFacadeService,
			IUIActionsSerivice uiActionsSerivice,
			ISearchService searchService,
			IFriendsService friendsService,
			ILayoutFactory layoutFactory)
			: base(uiFacadeService)
		{
			this.uiFacadeService = uiFacadeService;
			this.uiActionsSerivice = uiActionsSerivice;
			this.searchService = searchService;
			this.friendsService = friendsService;
			this.layoutFactory = layoutFactory;

			SearchState = SearchState.NotStarted;

			// The inflater gets delegates rather than the collections, so it reads whatever the
			// fields hold when a node is signaled; Reset and Search clear a group by setting its
			// field to null and signaling its node.
			AllItemsCollection = new ViewModelInflater();
			AllItemsCollection.AddCollection("series", () => series);
			AllItemsCollection.AddCollection("singles", () => singles);
			AllItemsCollection.AddCollection("users", () => users);
			AllItemsCollection.Build();
		}

		public SearchState SearchState
		{
			get => searchState;

			set
			{
				// The inflater is told about a node named after SearchState only when the value
				// actually changed, and never on phones.
				if (SetProperty(ref searchState, value))
				{
					if (!General.IsPhone)
						AllItemsCollection.NodeChanged(nameof(SearchState));
				}
			}
		}

		public string QueryString
		{
			get => queryString;
			set
			{
				// A changed query only marks a search as needed and notifies the callback; it does
				// not start Search itself.
				if (SetProperty(ref queryString, value))
				{
					needSearch = true;
					onQueryChanged?.Invoke(value);
				}
			}
		}

		public bool SearchInUsers
		{
			get => searchInUsers;
			set => SetProperty(ref searchInUsers, value);
		}

		public bool SearchInSeries
		{
			get => searchInSeries;
			set => SetProperty(ref searchInSeries, value);
		}

		public bool SearchInSingles
		{
			get => searchInSingles;
			set => SetProperty(ref searchInSingles, value);
		}

		public void SetOnQueryChangedCalback(Action<string> callback)
		{
			onQueryChanged = callback;
		}

		public void SetOnSearchCallBack(Action callback)
		{
			onSeacrh = callback;
		}

		/// <summary>
		/// Clears and signals all three groups and returns the state to NotStarted; needSearch is
		/// left as it was.
		/// </summary>
		public void Reset()
		{
			series = null;
			singles = null;
			users = null;

			AllItemsCollection.NodeChanged("series");
			AllItemsCollection.NodeChanged("singles");
			AllItemsCollection.NodeChanged("users");

			SearchState = SearchState.NotStarted;
		}


		public bool IsRefreshing { get; set; }
		public ICommand RefreshCommand { get; }
		public ViewModelInflater AllItemsCollection { get; private set; }
		public ICommand ShowSeriesCommand => showSeriesCommand ??
				(showSeriesCommand = new AsyncCommand<Series>(s => uiFacadeService.ContentItemsNavigator.NavigateToAsync(s)));
		public ICommand RemoveFriendCommand => removeFriendCommand ??
				(removeFriendCommand = new AsyncCommand<Friend>(OnExecutedRemoveFriend, CanExecuteRemoveFriend));
		public ICommand SendRequestCommand => sendRequestCommand ??
				(sendRequestCommand = new AsyncCommand<Friend>(OnExecutedSendRequest, CanExecuteSendRequest));
		public ICommand CancelRequestCommand => cancelRequestCommand ??
				(cancelRequestCommand = new AsyncCommand<Friend>(OnExecutedCancelRequest, CanExecuteCancelRequest));
		public ICommand AcceptRequestCommand => acceptRequestCommand ??
				(acceptRequestCommand = new AsyncCommand<Friend>(OnExecutedAcceptRequest, CanExecuteAcceptRequest));
		public ICommand RejectRequestCommand => rejectRequestCommand ??
				(rejectRequestCommand = new AsyncCommand<Friend>(OnExecutedRejectRequest, CanExecuteRejectRequest));
		public ICommand ShowProfileCommand => showProfileCommand ??
				(showProfileCommand = new AsyncCommand<Friend>(OnExecutedShowProfile, CanExecuteShowProfile));

		public ICommand SettingsCommand => settingsCommand ??
				(settingsCommand = new AsyncCommand(OnExecutedSettings));
		public ICommand SearchCommand => searchCommand ??
				(searchCommand = new AsyncCommand(OnExecutedSearch));

		/// <summary>
		/// The callback runs before the search. needSearch is forced so that repeating the same
		/// query still searches. If a pass is already running, Search returns at once but
		/// needSearch stays set, so the running pass repeats when it finishes.
		/// </summary>
		public async Task OnExecutedSearch()
		{
			onSeacrh?.Invoke();
			needSearch = true;
			await Search();
		}

		private async Task OnExecutedSettings()
		{
			// The dialog is seeded with the current flags, and the returned values are compared so
			// that a search runs only when at least one flag changed.
			var dialog = await uiFacadeService.DialogService
				.DisplayDialogAsync<SearchSettingsViewModel>(vm =>
				{
					vm.Series = SearchInSeries;
					vm.Singles = SearchInSingles;
					vm.Users = SearchInUsers;
				});

			if (dialog.Series != SearchInSeries ||
				dialog.Singles != SearchInSingles ||
				dialog.Users != SearchInUsers)
			{
				SearchInSeries = dialog.Series;
				SearchInSingles = dialog.Singles;
				SearchInUsers = dialog.Users;
				needSearch = true;
				await Search();
			}
		}

		private async Task OnExecutedRemoveFriend(Friend friend)
		{
			if (!await uiActionsSerivice.TryAuthAsync())
				return;

			var response = await friendsService.RemoveFriend(friend);
			if (!response.IsSuccess)
			{
				if (!response.HasCustomDialog)
					await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
			}
			else
			{
				// On success the friend is removed from the displayed collection only when FromVk
				// is false.
				if (!friend.FromVk)
					AllItemsCollection.Remove(friend);
			}
		}
		/// <summary>
		/// Each CanExecute ties a command to one status: Remove to Friend, Send to None, Cancel to
		/// Invited, and Accept and Reject to Requested.
		/// </summary>
		private bool CanExecuteRemoveFriend(Friend friend) => friend.Status == FriendStatus.Friend;


		private async Task OnExecutedSendRequest(Friend friend)
		{
			if (!await uiActionsSerivice.TryAuthAsync())
				return;

			var response = await friendsService.SendRequestTo(friend);
			if (!response.IsSuccess)
			{
				if (!response.HasCustomDialog)
					await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
			}
		}
		private bool CanExecuteSendRequest(Friend friend) => friend.Status == FriendStatus.None;


		private async Task OnExecutedCancelRequest(Friend friend)
		{
			if (!await uiActionsSerivice.TryAuthAsync())
				return;

			var response = await friendsService.CancelRequestTo(friend);
			if (response.IsSuccess)
			{
				if (!friend.FromVk)
					AllItemsCollection.Remove(friend);
			}
			else
			{
				if (!response.HasCustomDialog)
					await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
			}
		}
		private bool CanExecuteCancelRequest(Friend friend) => friend.Status == FriendStatus.Invited;


		private async Task OnExecutedAcceptRequest(Friend friend)
		{
			if (!await uiActionsSerivice.TryAuthAsync())
				return;

			var response = await friendsService.AcceptRequestFrom(friend);

			if (!response.IsSuccess)
			{
				if (!response.HasCustomDialog)
					await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
			}
		}

		private bool CanExecuteAcceptRequest(Friend friend) => friend.Status == FriendStatus.Requested;

		private async Task OnExecutedRejectRequest(Friend friend)
		{
			if (!await uiActionsSerivice.TryAuthAsync())
				return;

			var response = await friendsService.RejectRequestFrom(friend);
			if (response.IsSuccess)
			{
				if (!friend.FromVk)
					AllItemsCollection.Remove(friend);
			}
			else
			{
				if (!response.HasCustomDialog)
					await uiFacadeService.DialogService.DisplayAlert(AppResources.Error, response.Message, AppResources.Ok, false);
			}
		}
		private bool CanExecuteRejectRequest(Friend friend) => friend.Status == FriendStatus.Requested;

		private Task OnExecutedShowProfile(Friend friend) => uiFacadeService.ContentItemsNavigator.NavigateToProfileAsync(friend);
		private bool CanExecuteShowProfile(Friend friend) => true;


		private async Task Search()
		{
			// Returns without changing state when a pass is running or nothing is pending.
			// needSearch is cleared right after the flag is taken, so a query change during the
			// awaits below can set it again.
			if (searching || !needSearch) return;
			searching = true;

			needSearch = false;

			SearchState = SearchState.Searching;
			// An empty or whitespace-only query such as "   " ends the pass as NotFound. The
			// service is not called, and IsBusy and the existing groups are left untouched.
			if (QueryString == null || QueryString.Trim().Length == 0)
			{
				searching = false;
				SearchState = SearchState.NotFound;

				return;
			}

			// Builds the flag set from the three settings; with all three off, type stays None and
			// is still sent.
			var type = SearchType.None;
			if (SearchInSeries)
				type |= SearchType.Series;
			if (SearchInSingles)
				type |= SearchType.Singles;
			if (SearchInUsers)
				type |= SearchType.Users;

			IsBusy = true;
			// Old groups are cleared and signaled before the request, so stale results are not
			// shown while it runs.
			series = null;
			singles = null;
			users = null;

			AllItemsCollection.NodeChanged("series");
			AllItemsCollection.NodeChanged("singles");
			AllItemsCollection.NodeChanged("users");

			var response = await searchService.Serach(QueryString.Trim(), type);
			// ServerTimeout is updated from every response, including failed ones.
			ServerTimeout = !response.ServerEnabled;

			if (!response.IsSuccess)
			{
				SearchState = SearchState.NotFound;

				IsBusy = false;
				searching = false;
				return;
			}

			// Set from the total count before the groups are filled, so the state can read Normal
			// while a group is still empty.
			SearchState = response.Data.Count > 0 ? SearchState.Normal : SearchState.NotFound;

			series = CreateCollection(AppResources.SearchBarGroupSeries, response.Data.Series);
			AllItemsCollection.NodeChanged("series");

			// Single widgets are built from the data and each is loaded in turn before the group
			// is created, so the singles group appears only after every load finishes.
			var singlesWidgets = layoutFactory.GetWidgets(response.Data.Singles);
			foreach (var widget in singlesWidgets)
				await widget.LoadData(false);

			singles = CreateCollection(AppResources.SearchBarGroupSingles, singlesWidgets);
			AllItemsCollection.NodeChanged("singles");

			// Users are resolved through the friends service, so each row is a Friend whose Status
			// decides which friend commands can run.
			users = CreateCollection(AppResources.SearchBarGroupPlayers, await friendsService.GetFriends(response.Data.Users));
			AllItemsCollection.NodeChanged("users");

			searching = false;

			// Catches a query or settings change made during the awaits above. searching is
			// cleared first so this recursive call is not rejected, and IsBusy is cleared only
			// after it returns.
			if (needSearch)
				await Search();

			IsBusy = false;
		}

		private ObservableCollection<object> CreateCollection<T>(string header, IList<T> items)
		{
			// A null or empty list yields null instead of a header-only group, so the group is
			// left out.
			if (items == null || items.Count == 0)
				return null;

			// The header string is element 0, followed by one wrapper per item; for 3 items the
			// wrappers sit at indexes 1 to 3 and only the third has IsLast true.
			var collection = new ObservableCollection<object>
				{
					header
				};

			for (int i = 0; i < items.Count; i++)
				collection.Add(new ItemViewModel<T>(items[i], this) { IsLast = i == items.Count - 1 });

			return collection;
		}

		/// <summary>
		/// Wraps one result with a reference back to the search view model, so item templates can
		/// bind to its commands; IsLast marks the final item of its group.
		/// </summary>
		public class ItemViewModel<T>
		{
			public T Data { get; }
			public SearchViewModel ViewModel { get; }
			public bool IsLast { get; set; }

			public ItemViewModel(T data, SearchViewModel viewModel)
			{
				Data = data;
				ViewModel = viewModel;
			}
		}
	}
}
