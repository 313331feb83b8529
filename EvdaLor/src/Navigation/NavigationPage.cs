/*
 * Wraps one view in a section stack and forwards lifecycle calls to its view model. A
 * SubPageViewModel makes it a sub page, and any other view model a root page. The first show tells
 * the view model it is new, and data reloads at most every five minutes unless the view model
 * reports a server timeout.
 */
using System;
using EvdaLor.Mvvm;
using EvdaLor.Controls;
using EvdaLor.Utils;

namespace EvdaLor.Navigation
{
    internal class NavigationPage
    {
        public readonly bool IsFullScreen;
        public readonly IView View;
        public readonly PageType DisplayType;
        public readonly bool IsLocalRoot;

        private readonly ISection section;
        private bool firstTime;
        private DateTime nextDataLoadTime = DateTime.MinValue;

        public NavigationPage(IView view, ISection section, bool isLocalRoot)
        {
            View = view;
            this.section = section;
            firstTime = true;
            IsLocalRoot = isLocalRoot;

            if (view.ViewModel is SubPageViewModel)
            {
                DisplayType = PageType.SubPage;
            }
            else
            {
                DisplayType = PageType.RootPage;
            }

            IsFullScreen = (view as SubPageView)?.IsFullScreen ?? false;
        }

        public void WillShow()
        {
            View.ViewModel.OnWillShow(firstTime);
        }

        public void DidShow()
        {
            View.ViewModel.OnDidShow();
            firstTime = false;


            // Shown at minute 0, it reloads and sets the next load to minute 5; shown again at
            // minute 3 it skips, unless ServerTimeout is set.
            if (!View.ViewModel.ServerTimeout && DateTime.Now <= nextDataLoadTime)
            {
                return;
            }

            // The reload is only queued, so the five-minute mark counts from queueing, not from
            // when loading finishes.
            nextDataLoadTime = DateTime.MaxValue;

            MainThread.Enqueue(async() =>
            {
                await View.ViewModel.ReloadDataAysnc();
            });

            nextDataLoadTime = DateTime.Now.AddMinutes(5);
        }

        public void WillHide()
        {
            View.ViewModel.OnWillHide();
        }

        public void DidHide()
        {
            View.ViewModel.OnDidHide();
        }

        public void WillClose()
        {
            // FinalyClosed is set before the view model hears OnWillClose.
            View.FinalyClosed = true;
            View.ViewModel.OnWillClose();
        }
    }
}
