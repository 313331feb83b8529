/*
 * Holds one navigation section: title, icon names built from a base name, the root view model type
 * and a stack of pages. IsActive and CurrentView go through SetProperty, so they raise change
 * notifications. The navigator creates the root page lazily and pushes and pops through PushPage
 * and PopPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Dialogs;

namespace EvdaLor.Navigation
{
	internal class ScreenSection : ObservableObject, ISection
	{
		private readonly string baseIconName;
		private readonly Stack<NavigationPage> pages = new Stack<NavigationPage>();
		private bool isActive;
		private IView currentView;

		public ScreenSection(string title, string icon, SectionType type, Type rootType, bool isTtileVisible = true, bool needAuth = false)
		{
			Title = title;
			baseIconName = icon;
			Type = type;
			RootViewModelType = rootType;
			IsTtileVisible = isTtileVisible;
			NeedAuth = needAuth;
		}

		public string Title { get; private set; }
		/// <summary>
		/// Base name "ico_nav_shop" gives "ico_nav_shop.png" here and "ico_nav_shop_active.png"
		/// below.
		/// </summary>
		public string Icon => $"{baseIconName}.png";
		public string IconActive => $"{baseIconName}_active.png";
		public SectionType Type { get; private set; }
		/// <summary>
		/// Null until the first page is pushed.
		/// </summary>
		public NavigationPage CurrentPage => pages.Count == 0 ? null : pages.Peek();
		public int PagesCount => pages.Count;
		/// <summary>
		/// Ordered bottom-first, with the root page at index 0.
		/// </summary>
		public IList<NavigationPage> AllPages => pages.Reverse().ToList();

		public bool IsActive
		{
			get { return isActive; }
			set { SetProperty(ref isActive, value); }
		}

		public NavigationPage PushPage(IView view, bool isRoot = false)
		{
			var result = new NavigationPage(view, this, isRoot);
			pages.Push(result);
			return result;
		}

		public NavigationPage PopPage()
		{
			if (!CanPop())
			{
				throw new InvalidOperationException("Stack is empty");
			}

			return pages.Pop();
		}

		public bool CanPop()
		{
			// More than one page is required, so the bottom page is never popped.
			return pages.Count > 1;
		}

		public Type RootViewModelType { get; private set; }

		public bool NeedAuth { get; }

		public IView CurrentView
		{
			get { return currentView; }
			set { SetProperty(ref currentView, value); }
		}

		public bool IsTtileVisible { get; private set; }

		private string GetIconFileName()
		{
			return IsActive ? $"{baseIconName}_active.png" : $"{baseIconName}.png";
		}
	}
}
