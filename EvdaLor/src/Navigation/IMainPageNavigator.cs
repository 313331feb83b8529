using System.Threading.Tasks;
using EvdaLor.Mvvm;

namespace EvdaLor.Navigation
{
    // Переходы между разделами с отрисовкой страниц
    // кастомной навигайии разделом, разделами без иди UI
    // показом модальных страниц вместо всего мейна
    internal interface IMainPageNavigator
    {
        /// <summary>
        /// Changes only through ChangeSectionAsync.
        /// </summary>
        ISection ActiveSection { get; }

        ISection InitialSection { get; }

        /// <summary>
        /// Must be called before any section change or push, since page drawing goes through the
        /// presenter.
        /// </summary>
        void Initialize(IPagePresenter presenter);

        /// <summary>
        /// Move Active section to Section (Make it in Active state)
        /// </summary>
        Task ChangeSectionAsync(ISection section, bool isInitial = false);

        /// <summary>
        /// Opens a new stack of pages, unlike PushScreenAsync, which adds to the current stack.
        /// </summary>
        Task<TViewModel> PushSubStackAsync<TViewModel>(System.Action<TViewModel> setState = null) where TViewModel : class, IViewModel;

        /// <summary>
        /// Returns the created view model, after setState has been applied to it.
        /// </summary>
        Task<TViewModel> PushScreenAsync<TViewModel>(System.Action<TViewModel> setState = null) where TViewModel : class, IViewModel;

        /// <summary>
        /// Check CanPopScreen first, because a pop with nothing to go back to does nothing.
        /// </summary>
        Task PopScreenAsync();

        /// <summary>
        /// Leaves only the root page of the active section.
        /// </summary>
        Task PopToRootScreenAsync();

        /// <summary>
        /// true if has, false is PopScreenAsync do nothing
        /// </summary>
        bool CanPopScreen();

        /// <summary>
        /// true while a navigation runs or within the pause after it, when a new one is dropped
        /// </summary>
        bool IsNavigating { get; }
    }
}
