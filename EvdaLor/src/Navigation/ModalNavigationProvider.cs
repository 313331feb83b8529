/*
 * Provides the INavigation used for modal pages. The default provider reads Navigation from the
 * current MainPage on every access. The Android provider fakes a modal stack by replacing
 * Application.Current.MainPage and keeping its own stack of pages. Its push and pop finish at once
 * and ignore the animated flag, and every non-modal operation throws NotSupportedException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvdaLor.Utils;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
	internal class DefaultModalNaviationProvider : IModalNaviationProvider
    {
        public INavigation Navigation => ((VisualElement)Application.Current.MainPage).Navigation;
    }

    internal class DroidModalNavigationProvider : IModalNaviationProvider
	{

		public DroidModalNavigationProvider(IDeviceScreenManager screenManager)
		{
			Navigation = new DroidNavigation(screenManager);
		}

		public INavigation Navigation { get; }

		private class DroidNavigation : INavigation
		{
			private readonly IDeviceScreenManager screenManager;
			private readonly Stack<Page> modalStack = new Stack<Page>();

			public DroidNavigation(IDeviceScreenManager screenManager)
			{
				this.screenManager = screenManager;
				// Stays an empty list, since no non-modal push is supported.
				NavigationStack = new List<Page>();
			}

			public Task PushModalAsync(Page page, bool animated)
			{
				modalStack.Push(page);
				screenManager.HideKeyboard();
				Application.Current.MainPage = page;
				return Task.FromResult(true);
			}

			public Task<Page> PopModalAsync(bool animated)
			{
				// Pop and then Peek both need pages left: popping the last page leaves nothing to
				// show, and Stack throws InvalidOperationException.
				var page = modalStack.Pop();
				screenManager.HideKeyboard();
				Application.Current.MainPage = modalStack.Peek();
				return Task.FromResult(page);
			}

			public Task PushModalAsync(Page page)
			{
				modalStack.Push(page);
				screenManager.HideKeyboard();
				Application.Current.MainPage = page;
				return Task.FromResult(true);
			}

			public Task<Page> PopModalAsync()
			{
				var page = modalStack.Pop();
				screenManager.HideKeyboard();
				Application.Current.MainPage = modalStack.Peek();
				return Task.FromResult(page);
			}

			public void RemovePage(Page page)
			{
				throw new System.NotSupportedException();
			}

			public void InsertPageBefore(Page page, Page before)
			{
				throw new System.NotSupportedException();
			}

			public Task PushAsync(Page page)
			{
				throw new System.NotSupportedException();
			}

			public Task<Page> PopAsync()
			{
				throw new System.NotSupportedException();
			}

			public Task PopToRootAsync()
			{
				throw new System.NotSupportedException();
			}

			public Task PushAsync(Page page, bool animated)
			{
				throw new System.NotSupportedException();
			}

			public Task<Page> PopAsync(bool animated)
			{
				throw new System.NotSupportedException();
			}

			public Task PopToRootAsync(bool animated)
			{
				throw new System.NotSupportedException();
			}

			public IReadOnlyList<Page> NavigationStack { get; }
			/// <summary>
			/// A Stack enumerates top-first, so reversing puts the first page pushed at index 0 and
			/// the top at the end, which ModalNavigator's Count - 2 lookup relies on.
			/// </summary>
			public IReadOnlyList<Page> ModalStack => modalStack.Reverse().ToList();
		}
	}
}
