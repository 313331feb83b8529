/*
 * Chooses page transitions for phone and tablet layouts. Both forward section changes to the
 * presenter's begin and end display, so Initialize must set the presenter first. The phone always
 * swipes and shows Back on pushed sub pages. The tablet fades the first two pages of a section and
 * swipes deeper ones.
 */
using System.Threading.Tasks;
using EvdaLor.Mvvm;

namespace EvdaLor.Navigation
{
    internal class PhoneNavigationAnimationSelector : INavigationAnimatonSelector
    {
        private IPagePresenter pagePresenter;

        public void Initialize(IPagePresenter presenter)
        {
            pagePresenter = presenter;
        }

        public Task GetPushAnimation(ISection section, NavigationPage oldPage, NavigationPage newPage)
        {
            if (newPage.View?.ViewModel is SubPageViewModel sectionModel)
            {
                // Pushed sub pages on phones always show a back button, since there is always a
                // page below.
                sectionModel.IsBackVisible = true;
            }

            return pagePresenter.SwipePagesAsync(section, oldPage, newPage, false);
        }

        public Task GetPopAnimation(ISection section, NavigationPage oldPage, NavigationPage newPage)
        {
            return pagePresenter.SwipePagesAsync(section, oldPage, newPage, true);
        }

        public Task GetBeginSectionAnimation(ISection oldSection, ISection newSection)
        {
            return pagePresenter.BeginDisplaySectionAsync(newSection);
        }

        public Task GetEndSectionAnimation(ISection oldSection, ISection newSection)
        {
            return pagePresenter.EndDisplaySectionAsync(newSection);
        }
    }

    internal class TabletNavigationAnimationSelector : INavigationAnimatonSelector
    {
        private IPagePresenter pagePresenter;

        public void Initialize(IPagePresenter presenter)
        {
            pagePresenter = presenter;
        }

        public Task GetPushAnimation(ISection section, NavigationPage oldPage, NavigationPage newPage)
        {
            if (newPage.View?.ViewModel is SubPageViewModel sectionModel)
            {
                // PagesCount already includes the new page, because the navigator pushes before
                // animating. Root plus new page is 2, which hides Back and fades; a third page is
                // 3, which shows Back and swipes.
                sectionModel.IsBackVisible = section.PagesCount > 2;
            }

            if (section.PagesCount <= 2)
            {
                return pagePresenter.FadePageAsync(section, null, newPage);
            }

            return pagePresenter.SwipePagesAsync(section, oldPage, newPage, false);
        }

        public Task GetPopAnimation(ISection section, NavigationPage oldPage, NavigationPage newPage)
        {
            // Here the count is taken after the pop: with one page left, the old page fades out
            // with no incoming page.
            if (section.PagesCount <= 1)
            {
                return pagePresenter.FadePageAsync(section, oldPage, null);
            }

            return pagePresenter.SwipePagesAsync(section, oldPage, newPage, true);
        }

        public Task GetBeginSectionAnimation(ISection oldSection, ISection newSection)
        {
            return pagePresenter.BeginDisplaySectionAsync(newSection);
        }

        public Task GetEndSectionAnimation(ISection oldSection, ISection newSection)
        {
            return pagePresenter.EndDisplaySectionAsync(newSection);
        }
    }
}
