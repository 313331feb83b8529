/*
 * Hosts the page views of the current navigation section, animates changes between them and drives
 * a swipe-back edge gesture. currentSection is set by EndDisplaySectionAsync and read by every
 * gesture and bottom-panel helper, so a section must be displayed before any of them run.
 * PositionChanged, Recognized and Canceled act only after ShouldBegan has started the gesture, and
 * transitions lock gestures through GestureState until they finish. The bottom panel is shown or
 * hidden by raising or lowering it in RootLayout.
 */
using System;
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using Xamarin.Forms;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using EvdaLor.Utils;
using EvdaLor.Const;
using NavigationPage = EvdaLor.Navigation.NavigationPage;

namespace EvdaLor.Views.Main.Phone
{
	class PhonePagePresenter : AbsoluteLayout, IEdgeGestureHandler, IPagePresenter
	{
		/// <summary>
		/// (0,0,1,1) with flags All fills the whole layout proportionally; normal and full-screen
		/// pages have separate pairs so each can be set on its own.
		/// </summary>
		public  Rectangle NormalPageBounds { get; set; } = new Rectangle(0, 0, 1, 1);
		public  AbsoluteLayoutFlags NormalPageFlags { get; set; } = AbsoluteLayoutFlags.All;

		public Rectangle FullScreenPageBounds { get; set; } = new Rectangle(0, 0, 1, 1);
		public AbsoluteLayoutFlags FullScreenPageFlags { get; set; } = AbsoluteLayoutFlags.All;

		ISection currentSection;

		public static readonly BindableProperty GradientVisibleProperty =
			  BindableProperty.Create("GradientVisible", typeof(bool), typeof(PhonePagePresenter), true, BindingMode.OneWay);

		/// <summary>
		/// Starts disabled, so no swipe is accepted until a section is displayed or a transition
		/// unlocks it.
		/// </summary>
		readonly GestureState gestureState = new GestureState(); 

		public PhonePagePresenter()
		{
			VerticalOptions = LayoutOptions.FillAndExpand;
			HorizontalOptions = LayoutOptions.FillAndExpand;
		}

		public View BottomPanel { get; set; }
		public Layout RootLayout { get; set; }

		public bool GradientVisible
		{
			get { return (bool) GetValue(GradientVisibleProperty); }
			set { SetValue(GradientVisibleProperty, value); }
		}

		/// <summary>
		/// Accepts a swipe only when gestures are enabled, the current view model is an
		/// ISubPageViewModel whose BackCommand can execute, and a page lies beneath. It then sets
		/// the positions PositionChanged moves from: the previous view half a width to the left,
		/// and the panel raised either at minus the width, ready to slide in, or at 0, ready to
		/// slide out.
		/// </summary>
		public bool ShouldBegan()
		{
			if (!gestureState.IsEnabled)
				return false;

			var currentPage = GetCurrentView() as IMainFlowPage;
			var currentPageViewModel = currentPage?.ViewModel as ISubPageViewModel;

			if (currentPageViewModel == null || currentPageViewModel.BackCommand?.CanExecute(this) != true ||
				GetPreviousView() == null)
				return false;

			var previous = GetPreviousView();

			previous.TranslationX = -SubPage.Width / 2d;
			previous.IsVisible = true;

			if (NeedShowBottomPanelOnSuccess())
			{
				BottomPanel.TranslationX = -SubPage.Width;
				ShowBottomPanel();
			}
			else if (NeedHideBottomPanelOnSuccess())
			{
				BottomPanel.TranslationX = 0;
				ShowBottomPanel();
			}

			gestureState.Start();
			return true;
		}

		/// <summary>
		/// Completes only when released past half of SubPage.Width: with a width of 400, a release
		/// at 250 completes and one at 150 cancels. The removed view is recorded before BackCommand
		/// runs so that SwipePagesAsync can skip animating it again.
		/// </summary>
		public async void Recognized(Point currentPosition)
		{
			if (!gestureState.IsStarted)
				return;

			var currentView = GetCurrentView();
			var currentPage = currentView as IMainFlowPage;
			var currentPageViewModel = currentPage?.ViewModel as ISubPageViewModel;

			if (currentPosition.X > SubPage.Width / 2d)
			{
				await CompleteAnimations();
				gestureState.Finish(currentView);
				currentPageViewModel?.BackCommand.Execute(this);
			}
			else
			{
				Canceled();
			}
		}

		/// <summary>
		/// Returns every view to where ShouldBegan placed it over 180 ms, then restores the panel's
		/// stacking to what it was before the swipe.
		/// </summary>
		public async void Canceled()
		{
			if (!gestureState.IsStarted)
				return;

			var animations = new List<Task>
			{
				GetCurrentView().TranslateTo(0, 0, 180, Easing.CubicIn),
				GetPreviousView().TranslateTo(-SubPage.Width/2d, 0, 180, Easing.CubicIn),
			};

			if (NeedShowBottomPanelOnSuccess())
				animations.Add(BottomPanel.TranslateTo(-SubPage.Width, 0, 180, Easing.CubicIn));
			else if (NeedHideBottomPanelOnSuccess())
				animations.Add(BottomPanel.TranslateTo(0, 0, 180, Easing.CubicIn));

			await Task.WhenAll(animations);
			if (NeedShowBottomPanelOnSuccess())
				CollapseBottomPanel();
			else if (NeedHideBottomPanelOnSuccess())
				ShowBottomPanel();

		}

		/// <summary>
		/// The current view follows the finger while the previous one moves at half speed from -W/2
		/// towards 0, with W = SubPage.Width; with W 400 and X 200 they sit at 200 and -100.
		/// </summary>
		public void PositionChanged(Point currentPosition)
		{
			if (!gestureState.IsStarted)
				return;

			GetCurrentView().TranslationX = currentPosition.X;
			GetPreviousView().TranslationX = -SubPage.Width / 2d + currentPosition.X / 2d;

			if (NeedHideBottomPanelOnSuccess())
				BottomPanel.TranslationX = currentPosition.X;
			else if (NeedShowBottomPanelOnSuccess())
				BottomPanel.TranslationX = -SubPage.Width + currentPosition.X;
		}

		/// <summary>
		/// Finishes the slide from wherever the finger stopped, then leaves the panel raised if it
		/// should now be visible and lowered if not.
		/// </summary>
		async Task CompleteAnimations()
		{
			var animations = new List<Task>
			{
				GetCurrentView().TranslateTo(SubPage.Width, 0, 180, Easing.CubicIn),
				GetPreviousView().TranslateTo(0, 0, 180, Easing.CubicIn),
			};

			if (NeedShowBottomPanelOnSuccess())
				animations.Add(BottomPanel.TranslateTo(0, 0, 180, Easing.CubicIn));
			else if (NeedHideBottomPanelOnSuccess())
				animations.Add(BottomPanel.TranslateTo(SubPage.Width, 0, 180, Easing.CubicIn));

			await Task.WhenAll(animations);

			if (NeedShowBottomPanelOnSuccess())
				ShowBottomPanel();
			else if (NeedHideBottomPanelOnSuccess())
				CollapseBottomPanel();
		}

		/// <summary>
		/// With two or more pages, true only when the current page is full screen and the one
		/// beneath is not; with fewer, true when the current page is not full screen.
		/// NeedHideBottomPanelOnSuccess mirrors it, so the two are never both true, and both are
		/// false when the two pages share the same full-screen setting.
		/// </summary>
		bool NeedShowBottomPanelOnSuccess()
		{
			var currentPage = currentSection.CurrentPage;
			var pages = currentSection.AllPages;

			if (pages.Count < 2)
				return !currentPage.IsFullScreen;

			var backPage = pages[pages.Count - 2];
			return (currentPage.IsFullScreen && !backPage.IsFullScreen);
		}

		bool NeedHideBottomPanelOnSuccess()
		{
			var currentPage = currentSection.CurrentPage;
			var pages = currentSection.AllPages;

			if (pages.Count < 2)
				return currentPage.IsFullScreen;

			var backPage = pages[pages.Count - 2];
			return (!currentPage.IsFullScreen && backPage.IsFullScreen);
		}

		View GetCurrentView()
		{
			return currentSection.CurrentPage.View as View;
		}

		/// <summary>
		/// The second-to-last page is the one going back reveals; the result is null with one page
		/// or none.
		/// </summary>
		View GetPreviousView()
		{
			var pages = currentSection.AllPages;
			if (pages == null || pages.Count <= 1)
				return null;
			
			return pages[pages.Count - 2]?.View as View;
		}

		public async Task BeginDisplaySectionAsync(ISection section)
		{
			gestureState.Lock();

			await MainThread.EnqueueAsync(() =>
			   {
				   foreach (var view in Children)
				   {
					   view.IsVisible = false;
				   }
			   });
			await Task.Yield();
		}

		/// <summary>
		/// Old children are snapshotted, each page of the section is added visible with its bounds,
		/// and only then are the old ones removed. shouldShowBottomPanel is overwritten on every
		/// page, so the last page decides; an empty section leaves it true. Reset at the end
		/// reenables gestures.
		/// </summary>
		public Task EndDisplaySectionAsync(ISection section)
		{
			return MainThread.EnqueueAsync(() =>
				{
					var shouldShowBottomPanel = true;
					var prevPages = Children.ToList();
					currentSection = section;

					foreach (var page in section.AllPages)
					{
						var view = (View) page.View;
						view.IsVisible = true;

						Children.Add(view, GetPageRect(page), GetPageFlags(page));

						shouldShowBottomPanel = page.DisplayType != PageType.SubPage || !page.IsFullScreen;
					}

					if (shouldShowBottomPanel)
					{
						BottomPanel.TranslationX = 0;
						ShowBottomPanel();
						BottomPanel.InputTransparent = false;
					}
					else
					{
						BottomPanel.TranslationX = -SubPage.Width;
						CollapseBottomPanel();
						BottomPanel.InputTransparent = true;
					}

					foreach (var view in prevPages)
					{
						Children.Remove(view);
					}

					ForceLayout();
					gestureState.Reset();
				});
		}

		/// <summary>
		/// ShowedByGesture is read before Lock clears it. If the old view is the one a finished
		/// swipe already moved off, it is simply removed and tasks stays empty, so only the panel
		/// stacking, cleanup and unlock below take effect.
		/// </summary>
		public async Task SwipePagesAsync(ISection section, NavigationPage oldPage, NavigationPage newPage, bool isBack = false)
		{
			var showedByGesture = gestureState.ShowedByGesture;
			gestureState.Lock();
			var tasks = new List<Task>();
			var shouldShowBottomPanel = newPage.DisplayType != PageType.SubPage || !newPage.IsFullScreen;

			await MainThread.EnqueueAsync(() =>
			{
				var newView = (VisualElement)newPage.View;
				var oldView = (VisualElement)oldPage.View;

				if (showedByGesture != null && showedByGesture == oldView)
				{
					Children.Remove(showedByGesture);	
					gestureState.Reset();
					return;
				}

				if (isBack)
				{
					newView.TranslationX = -SubPage.Width / 2d;
					newView.IsVisible = true;
					oldView.TranslationX = 0;

					tasks.Add(newView.TranslateTo(0, 0, 250, Easing.CubicIn));
					tasks.Add(oldView.TranslateTo(SubPage.Width, 0, 250, Easing.CubicIn));

					// A panel within 5 of 0 counts as shown, and it is animated only when that
					// differs from the wanted state; for example, wanting it shown while it sits
					// at -400 gives true ^ false. Raising it first keeps it visible while it
					// slides.
					if (shouldShowBottomPanel ^ Math.Abs(BottomPanel.TranslationX) < 5d)
					{
						var newBottomPanelTranslation = shouldShowBottomPanel ? 0 : SubPage.Width;

						ShowBottomPanel();
						tasks.Add(BottomPanel.TranslateTo(newBottomPanelTranslation, 0, 250, Easing.CubicIn));
					}
				}
				else
				{
					newView.TranslationX = SubPage.Width;
					newView.IsVisible = true;
					oldView.TranslationX = 0;

					Children.Add(newView as View, GetPageRect(newPage), GetPageFlags(newPage));

					tasks.Add(newView.TranslateTo(0, 0, 250, Easing.CubicIn));
					tasks.Add(oldView.TranslateTo(-SubPage.Width / 2d, 0, 250, Easing.CubicIn));

					if (shouldShowBottomPanel ^ Math.Abs(BottomPanel.TranslationX) < 5d)
					{
						var newBottomPanelTranslation = shouldShowBottomPanel ? 0 : -SubPage.Width;

						ShowBottomPanel();
						tasks.Add(BottomPanel.TranslateTo(newBottomPanelTranslation, 0, 250, Easing.CubicIn));
					}
				}
			});

			await Task.WhenAll(tasks);

			if (shouldShowBottomPanel)
				ShowBottomPanel();
			else
				CollapseBottomPanel();

			await MainThread.EnqueueAsync(() =>
			{
				// Only children whose IView reports FinalyClosed are removed after the slide.
				var prevPages = Children.OfType<IView>().Where(v => v.FinalyClosed).ToList();

				foreach (var page in prevPages)
				{
					Children.Remove((View)page);
				}

				ForceLayout();
			});

			gestureState.UnLock();
		}

		/// <summary>
		/// Either page may be null, and then only the other one fades. The new view is added only
		/// if it is not already a child, and the cleanup and unlock are queued with Enqueue rather
		/// than awaited.
		/// </summary>
		public async Task FadePageAsync(ISection section, NavigationPage oldPage, NavigationPage newPage)
		{
			gestureState.Lock();
			var tasks = new List<Task>();

			var oldView = oldPage?.View as VisualElement;
			var newView = newPage?.View as VisualElement;

			if (newView != null)
			{
				newView.Opacity = 0;

				if (!Children.Contains(newView))
				{
					Children.Add(newView as View, GetPageRect(newPage), GetPageFlags(newPage));
				}

				tasks.Add(newView.FadeTo(1, 250, Easing.CubicIn));
			}

			if (oldView != null)
			{
				oldView.Opacity = 1;
				tasks.Add(oldView.FadeTo(0, 250, Easing.CubicIn));
			}

			await Task.WhenAll(tasks);

			MainThread.Enqueue(() => 
			{
				var prevPages = Children.OfType<IView>().Where(v => v.FinalyClosed).ToList();

				foreach (var page in prevPages)
				{
					Children.Remove((View) page);
				}

				gestureState.UnLock();
			});
		}

		Rectangle GetPageRect(NavigationPage page)
		{
			return page.IsFullScreen ? FullScreenPageBounds : NormalPageBounds;
		}

		AbsoluteLayoutFlags GetPageFlags(NavigationPage page)
		{
			return page.IsFullScreen ? FullScreenPageFlags : NormalPageFlags;
		}

		/// <summary>
		/// Lowering puts the panel behind its siblings in RootLayout, which is how it is hidden;
		/// ShowBottomPanel brings it back to the front.
		/// </summary>
		void CollapseBottomPanel()
		{
			RootLayout.LowerChild(BottomPanel);
		}

		void ShowBottomPanel()
		{
			RootLayout.RaiseChild(BottomPanel);
		}

		/// <summary>
		/// Lock clears all three values for the length of a transition; UnLock and Reset reenable
		/// gestures, and Reset also forgets the swiped-away view. IsStarted is cleared only by
		/// Lock.
		/// </summary>
		class GestureState
		{
			public View ShowedByGesture { get; private set; }

			public bool IsStarted { get; private set; }

			public bool IsEnabled { get; private set; }

			public void Lock()
			{
				IsEnabled = false;
				IsStarted = false;
				ShowedByGesture = null;
			}

			public void UnLock()
			{
				IsEnabled = true;
			}

			public void Start()
			{
				IsStarted = true;
			}

			public void Finish(View view)
			{
				ShowedByGesture = view;
			}

			public void Reset()
			{
				ShowedByGesture = null;
				UnLock();
			}
		}
	}
}
