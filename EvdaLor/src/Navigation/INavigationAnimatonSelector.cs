/*
 * Supplies awaitable animations for page pushes and pops within a section and for beginning and
 * ending a section switch, with Initialize taking an IPagePresenter.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
    internal interface INavigationAnimatonSelector
    {
        void Initialize(IPagePresenter presenter);
        Task GetPushAnimation(ISection section, NavigationPage oldPage, NavigationPage newPage);
        Task GetPopAnimation(ISection section, NavigationPage oldPage, NavigationPage newPage);
        Task GetBeginSectionAnimation(ISection oldSection, ISection newSection);
        Task GetEndSectionAnimation(ISection oldSection, ISection newSection);
    }
}
