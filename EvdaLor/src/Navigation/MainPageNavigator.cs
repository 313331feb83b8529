/*
 * Switches between screen sections and pushes and pops pages inside the active section, calling
 * each page's lifecycle hooks around the animations supplied by the animation selector. Call
 * Initialize before any navigation, because the selector needs the page presenter for every
 * animation. Each navigation body runs through SafeExecute, which drops a request while another is
 * running or within 250 ms of the previous one starting. Targets whose view model type is an
 * IAuthRequest first require TryAuthAsync to succeed. A "device detached" message unwinds
 * auth-only pages.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Utils;

namespace EvdaLor.Navigation
{
	internal class MainPageNavigator : IMainPageNavigator
	{
		private readonly INavigationAnimatonSelector animatonSelector;
		private readonly IViewFactory viewFactory;
		private readonly Lazy<IUIActionsSerivice> uiActionsService;
		private readonly IDeviceScreenManager screenManager;
		private readonly TimeSpan minNavigationTimeout = TimeSpan.FromMilliseconds(250);
		/// <summary>
		/// MinValue lets the first request through; while an action runs this holds a far-future
		/// stamp so IsNavigating and SafeExecute see it as busy.
		/// </summary>
		private DateTime lastNavigateRequestTime = DateTime.MinValue;
		public MainPageNavigator(INavigationAnimatonSelector animatonSelector,
								 IViewFactory viewFactory,
								 Lazy<IUIActionsSerivice> uiActionsService,
								 IDeviceScreenManager screenManager)
		{
			this.animatonSelector = animatonSelector;
			this.viewFactory = viewFactory;
			this.uiActionsService = uiActionsService;
			this.screenManager = screenManager;
			Xamarin.Forms.MessagingCenter.Subscribe<EvdaLor.Services.INetworkService>(this, "InvalidAccessTokenDeviceDetached", OnDeviceDetached);
		}

		public ISection ActiveSection { get; private set; }
		public ISection InitialSection { get; private set; }

		/// <summary>
		/// The window is measured from the start of the last navigation, not its end: one that
		/// starts at t=0 and runs 400 ms is reset to t=0, so a call at 400 ms is accepted.
		/// </summary>
		public bool IsNavigating => lastNavigateRequestTime + minNavigationTimeout > DateTime.Now;

		public void Initialize(IPagePresenter presenter)
		{
			animatonSelector.Initialize(presenter);
		}

		public async Task ChangeSectionAsync(ISection section, bool isInitial = false)
		{
			if (isInitial)
			{
				InitialSection = section;
			}

			// The auth check runs outside SafeExecute, so a refused login returns without touching
			// the throttle stamp.
			if(section.RootViewModelType.IsAssignableTo<IAuthRequest>() && !await uiActionsService.Value.TryAuthAsync())
			{
				return;
			}

			await SafeExecute(async () =>
			{
				var oldSection = ActiveSection;

				if (oldSection != null)
				{
					oldSection.IsActive = false;
				}

				section.IsActive = true;

				oldSection?.CurrentPage.WillHide();
				await animatonSelector.GetBeginSectionAnimation(oldSection, section);
				oldSection?.CurrentPage.DidHide();


				// A section's root page is created only on its first visit and is marked as a
				// local root.
				if (section.CurrentPage == null)
				{
					section.PushPage(viewFactory.Resolve(section.RootViewModelType), true);
				}

				section.CurrentPage.WillShow();
				await animatonSelector.GetEndSectionAnimation(oldSection, section);
				section.CurrentPage.DidShow();

				// ActiveSection changes only after the end animation, so code run during the
				// animations still sees the old section.
				ActiveSection = section;
			});
		}

		public async Task<TViewModel> PushSubStackAsync<TViewModel>(Action<TViewModel> setState = null)
			where TViewModel : class, IViewModel
		{
			if (typeof(TViewModel).IsAssignableTo<IAuthRequest>() && !await uiActionsService.Value.TryAuthAsync())
			{
				return null;
			}

			// isRoot true marks the pushed page as a local root, which is where
			// PopToRootScreenAsync stops.
			await SafeExecute(() =>
			{
				return PushScreenImpl(true, setState);
			});

			// If the throttle dropped the push, this returns the existing top page's view model,
			// or null when it is not a TViewModel.
			return ActiveSection.CurrentPage.View.ViewModel as TViewModel;
		}

		public async Task<TViewModel> PushScreenAsync<TViewModel>(Action<TViewModel> setState = null)
			where TViewModel : class, IViewModel
		{
			if (typeof(TViewModel).IsAssignableTo<IAuthRequest>() && !await uiActionsService.Value.TryAuthAsync())
			{
				return null;
			}

			await SafeExecute(() => {
				return PushScreenImpl(false, setState);
			});

			return ActiveSection.CurrentPage.View.ViewModel as TViewModel;
		}

        public async Task PopScreenAsync()
        {
			await SafeExecute(async () =>
			{
				// PopPage throws when only one page remains, so callers should check CanPopScreen
				// first.
				var oldPage = ActiveSection.PopPage();
				var newPage = ActiveSection.CurrentPage;

				newPage.WillShow();
				oldPage.WillClose();
				oldPage.WillHide();
				await animatonSelector.GetPopAnimation(ActiveSection, oldPage, newPage);
				oldPage.DidHide();
				newPage.DidShow();
			});
		}

		public async Task PopToRootScreenAsync()
		{
			await SafeExecute(async () =>
			{
				if (!CanPopScreen())
				{
					return;
				}

				NavigationPage oldPage;

				// Intermediate pages are closed and hidden without animation, and only the last
				// popped page is animated out. With pages root, A (local root), B, C, the loop
				// pops C, B and then A, stops because A is a local root, and root becomes current.
				do
				{
					oldPage = ActiveSection.PopPage();
					oldPage.WillClose();
					oldPage.WillHide();
					oldPage.DidHide();
				}
				while (ActiveSection.CanPop() && !oldPage.IsLocalRoot);

				var newPage = ActiveSection.CurrentPage;

				newPage.WillShow();
				await animatonSelector.GetPopAnimation(ActiveSection, oldPage, newPage);
				newPage.DidShow();
			});
		}

        public bool CanPopScreen()
        {
			return ActiveSection?.CanPop() ?? false;
        }

		private async Task PushScreenImpl<TViewModel>(bool isRoot, Action<TViewModel> setState = null)
			where TViewModel : class, IViewModel
		{
			var view = viewFactory.Resolve<TViewModel>();

			view.ViewModel.SetState(setState);

			var oldPage = ActiveSection.CurrentPage;
			var newPage = ActiveSection.PushPage(view, isRoot);

			newPage.WillShow();
			oldPage.WillHide();
			await animatonSelector.GetPushAnimation(ActiveSection, oldPage, newPage);
			oldPage.DidHide();
			newPage.DidShow();
		}

		private async Task SafeExecute(Func<Task> action)
		{
			var currentTime = DateTime.Now;

			if ((lastNavigateRequestTime + minNavigationTimeout) > currentTime)
			{
				return;
			}

			// Subtracting the timeout keeps the addition in the busy check from overflowing
			// DateTime.
			lastNavigateRequestTime = DateTime.MaxValue - minNavigationTimeout;

			try
			{
				screenManager.HideKeyboard();
				await action();
			}
			finally
			{
				// The stamp is reset even if the action throws, so later navigation still runs.
				lastNavigateRequestTime = currentTime;
			}
		}

		/// <summary>
		/// Runs on the main thread. The delays let the 250 ms window pass so the next call is not
		/// dropped. If the section's root needs auth, it pops to root and then returns to
		/// InitialSection; otherwise it pops while the top view model is an IAuthRequest.
		/// Exceptions are logged by message only.
		/// </summary>
		private void OnDeviceDetached(EvdaLor.Services.INetworkService network)
		{
			MainThread.Enqueue(async() => {
				try
				{
					if (ActiveSection.RootViewModelType.IsAssignableTo<IAuthRequest>())
					{
						//First need to make pop to root stack
						await Task.Delay(minNavigationTimeout);
						await PopToRootScreenAsync();
						//Second need to go to root section
						await Task.Delay(minNavigationTimeout);
						await ChangeSectionAsync(InitialSection);
					}
					else
					{
						while(ActiveSection?.CurrentPage?.View?.ViewModel is IAuthRequest)
						{
							await Task.Delay(minNavigationTimeout);
							await PopScreenAsync();
						}
					}
					await Task.Delay(minNavigationTimeout);
				}
				catch(Exception ex)
				{
					Logger.Error(ex.Message, "OnDeviceDetached");
				}
			});
		}
	}
}
