using System.Threading.Tasks;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
    // Отображает анимацию слева главного меню и выбраной
    // страницы только раздела. В зависимости от
    // анимации собственно позволяет переходить между разделами
    // и показывает стек NavigationPage. Так же управляет
    // внешним стеком NavigationPage
    internal interface IPagePresenter
    {
        /// <summary>
        /// Begin and End must run as a pair around a section change.
        /// </summary>
        Task BeginDisplaySectionAsync(ISection section);
        Task EndDisplaySectionAsync(ISection section);

        /// <summary>
        /// isBack turns the swipe the other way for pops.
        /// </summary>
        Task SwipePagesAsync(ISection section, NavigationPage oldPage, NavigationPage newPage, bool isBack = false);
        /// <summary>
        /// Cross-fades from oldPage to newPage with no sideways motion.
        /// </summary>
        Task FadePageAsync(ISection section, NavigationPage oldPage, NavigationPage newPage);
    }
}
