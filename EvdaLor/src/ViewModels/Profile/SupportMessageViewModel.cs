/*
 * Drives a support chat dialog: it loads the user's support messages newest-first behind a leading
 * placeholder row, sends new messages, and completes a boolean result when the screen closes.
 * Messages come either from a list passed to SetInitialMessages before loading or from the remote
 * repository, and AddUserData gives each one a formatted sender name and an avatar. IsBusy,
 * IsRefreshing and lastRefreshTime together gate saving and pull-to-refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using System.Windows.Input;
using Xamarin.Forms;
using EvdaLor.Localization;
using EvdaLor.Const;

namespace EvdaLor.ViewModels.Profile
{
	internal class SupportMessageViewModel : SubPageViewModel, IDialog<bool>, IRefreshebleViewModel, IListPageViewModel
	{
		private readonly IUIFacadeService uiFacadeService;
		private readonly IRemoteRepository remoteRepository;
		private readonly IUserService userService;
		private readonly IThemeRepository themeRepository;

		private readonly TaskCompletionSource<bool> taskCompletionSource;

		private IEnumerable<SupportMessage> initial;
		private ObservableCollection<SupportMessage> messages;
		private bool isRefreshing;
		/// <summary>
		/// Starts at MinValue so the first refresh always passes the 10-second gap check.
		/// </summary>
		private DateTime lastRefreshTime = DateTime.MinValue;
		/// <summary>
		/// Placeholder object exposed as the first row of AllItemsCollection, ahead of the
		/// messages.
		/// </summary>
		private readonly object fakeRow = new object();
		private bool hasContent = true;
		private string myText = string.Empty;

		public SupportMessageViewModel(
			IUIFacadeService uiFacadeService,
			IRemoteRepository remoteRepository,
			IUserService userService,
			IThemeRepository themeRepository) : base(uiFacadeService)
		{
			this.uiFacadeService = uiFacadeService;
			this.remoteRepository = remoteRepository;
			this.userService = userService;
			this.themeRepository = themeRepository;

			taskCompletionSource = new TaskCompletionSource<bool>();

			this.SaveCommand = new AsyncCommand(OnExtecuteSave, CanExecuteSave);
			this.RefreshCommand = new AsyncCommand(OnExecutedRefresh, CanExecuteRefresh);
			this.WriteFirstMessageCommand = new SyncCommand(() => { HasContent = true; });

			messages = new ObservableCollection<SupportMessage>();
			this.AllItemsCollection = new ViewModelInflater();
			// Rows follow the order they are added: the placeholder first, then the Messages
			// collection.
			this.AllItemsCollection.AddItem("fakeRow", () => fakeRow);
			this.AllItemsCollection.AddCollection("Messages", () => this.Messages);
			this.AllItemsCollection.Build();

			// Stays busy until ReloadDataAysnc first finishes, which also keeps CanExecuteSave
			// false until then.
			IsBusy = true;
		}

		public override void OnWillShow(bool isFirstTime)
		{
			base.OnWillShow(isFirstTime);
			if (isFirstTime)
			{
				User = userService.GetMyData();
			}
		}

		public override async Task ReloadDataAysnc()
		{
			IsBusy = true;
			if (this.initial == null)
			{
				var result = await Task.Run(() => remoteRepository.GetSupportMessages());
				ServerTimeout = !result.ServerEnabled;

				if (result.IsSuccess)
				{
					var data = result.Data.OrderByDescending(m => m.ElapsedTime).Select(m => AddUserData(m, User)).ToList();
					for (int i = 0; i < data.Count; i++)
					{
						// Merges into the existing list without rebuilding it: walking the sorted
						// server list, an id that differs from the item at the same index is
						// inserted there, and items past the end are appended. For example,
						// Messages [B, A] and server [C, B, A]: i=0 inserts C, giving [C, B, A];
						// i=1 and i=2 match. Items no longer returned by the server are kept.
						if (i == Messages.Count)
						{
							this.Messages.Add(data[i]);
						}
						else if (this.Messages[i].Id != data[i].Id)
						{
							this.Messages.Insert(i, data[i]);
						}
					}
				}
			}
			else
			{
				// The seeded list is used once and then cleared, so later reloads fetch from the
				// server.
				this.Messages = new ObservableCollection<SupportMessage>(this.initial.OrderByDescending(m => m.ElapsedTime).Select(m => AddUserData(m, User)));
				this.initial = null;
			}

			Task.Run(() => remoteRepository.MarkSuppartMessagesAsViewed(Messages.ToList()));

			// An empty result turns HasContent off; WriteFirstMessageCommand turns it back on.
			HasContent = Messages.Count > 0;

			lastRefreshTime = DateTime.Now;
			IsBusy = false;
		}

		public bool HasContent
		{
			get { return hasContent; }
			set { SetProperty(ref hasContent, value); }
		}

		public override void OnWillClose()
		{
			// Completes the task behind GetResultAsync with true, resuming whoever awaits this
			// dialog.
			taskCompletionSource.SetResult(true);
		}

		public string MyText
		{
			get { return myText; }
			set { SetProperty(ref myText, value); }
		}

		public ObservableCollection<SupportMessage> Messages
		{
			get { return messages; }
			set
			{
				SetProperty(ref messages, value);
				// Replacing the collection has to be reported to the inflater, since it reads
				// Messages through the delegate given in the constructor.
				this.AllItemsCollection.NodeChanged("Messages");
			}
		}

		public bool IsRefreshing
		{
			get { return isRefreshing; }
			set { SetProperty(ref isRefreshing, value); }
		}

		public ViewModelInflater AllItemsCollection { get; }
		
		public Task<bool> GetResultAsync { get { return taskCompletionSource.Task; } }
		public MyUserData User { get; private set; }

		public ICommand SaveCommand { get; }

		public ICommand RefreshCommand { get; }

		public ICommand WriteFirstMessageCommand { get; }

		public void SetInitialMessages(IEnumerable<SupportMessage> initMessages)
		{
			this.initial = initMessages;
		}

		private bool CanExecuteSave()
		{
			// Saving is allowed only for non-blank text while no load or refresh is running.
			return !string.IsNullOrWhiteSpace(MyText.Trim()) && !IsBusy && !IsRefreshing;
		}

		private async Task OnExtecuteSave()
		{
			IsBusy = true;
			var result = await Task.Run(() => remoteRepository.SendSuppartMessage(MyText.Trim()));
			ServerTimeout = !result.ServerEnabled;
			if (result.IsSuccess)
			{
				// AddUserData changes the message in place, so its return value isn't needed here;
				// the sent message is appended at the end.
				this.AddUserData(result.Data, this.User);
				this.Messages.Add(result.Data);
				this.MyText = string.Empty;
				uiFacadeService.ScreenManager.HideKeyboard();
			}
			else
			{
				await uiFacadeService.DialogService.DisplayActionSheet(AppResources.Error, result.Message, AppResources.Ok);
			}

			IsBusy = false;
		}

		private async Task OnExecutedRefresh()
		{
			// Reloads at most once every 10 seconds; clearing initial forces a server fetch.
			if (!IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10))
			{
				this.initial = null;
				await ReloadDataAysnc();
			}
			else
			{
				// Because I want 10 sec between refreshes but having a spinning icon for few milliseconds is ugly
				await Task.Delay(1000);
			}

			// Resets the pull-to-refresh spinner after either branch.
			IsRefreshing = false;
		}

		private bool CanExecuteRefresh()
		{
			// On platforms other than Android the command can always run, and the throttle is
			// applied in OnExecutedRefresh; on Android the command itself is disabled while busy
			// or within 10 seconds of the last reload.
			return Device.OS != TargetPlatform.Android || !IsBusy && DateTime.Now - lastRefreshTime > TimeSpan.FromSeconds(10);
		}

		private SupportMessage AddUserData(SupportMessage message, MyUserData userData)
		{
			var nick = new FormattedString();
			if (message.IsMyMessage)
			{
				nick.Spans.Add(new Span
				{
					Text = userData.Level + " ",
					FontSize = Fonts.ExtraLargeFontSize,
					FontFamily = Fonts.BoldFont,
					ForegroundColor = Themes.BlueFontColor
				});

				nick.Spans.Add(new Span
				{
					Text = userData.Nickname,
					FontSize = Fonts.ExtraLargeFontSize,
					FontFamily = Fonts.BoldFont,
					ForegroundColor = Themes.DarkFontColor
				});
			}
			else
			{
				var span = new Span
				{
					Text = AppResources.SupportMessageSupportSenderName,
					FontSize = Fonts.ExtraLargeFontSize,
					FontFamily = Fonts.BoldFont,
					ForegroundColor = Themes.BlueFontColor
				};

				nick.Spans.Add(span);
			}

			message.Nickname = nick;
			// Both branches set the user's small avatar, including on messages from support.
			message.AvatarUrl = userData.SmallAvatarUrl;

			return message;
		}
	}
}
