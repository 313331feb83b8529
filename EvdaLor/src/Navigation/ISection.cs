using System;
using System.Collections.Generic;
using EvdaLor.Mvvm;
using Xamarin.Forms;

namespace EvdaLor.Navigation
{
    public enum SectionType
    {
        /// <summary>
        /// The order of these values is their numeric value, so reordering changes stored or
        /// compared values.
        /// </summary>
        Shop, Library, Profile, Hero, Stat
    }

    /// <summary>
    /// A root page is the first page of a section's stack, and every later page is a sub page.
    /// </summary>
    enum PageType
    {
        RootPage,
        SubPage
    }

    internal interface ISection
    {
        bool IsTtileVisible { get; }
        string Title { get; }
        string Icon { get; }
        SectionType Type { get; }
        /// <summary>
        /// Set by the navigator, and only one section is active at a time.
        /// </summary>
        bool IsActive { get; set; }
        // Тип вью модели для корневой страницы
        // раздела
        Type RootViewModelType { get; }
        // Требуется ли для раздела авторизация
        bool NeedAuth { get; }

        // Кол-во страниц в стеке или 1 на старте
        int PagesCount { get; }


        /// <summary>
        /// Holds the whole stack, so CurrentPage is its last item.
        /// </summary>
        IList<NavigationPage> AllPages { get; }

        // Страница которая отображается сейчас
        // это всегда последняя страница стека
        // При активном раделе (UI) она становится осовной 
        // (обычной) страницей устаиваается вместо слева
        NavigationPage CurrentPage { get; }

        /// <summary>
        /// False when only the root page is left.
        /// </summary>
        bool CanPop();

        // Привызове этого метода выбирается вьюха которая обертывается
        // в страницу контроллера Xamarin и на нее вешается вьюхамодель
        // далее происходит View(New page).PushAsync(currentPage.pageContainer)
        // это последняя страница в стеке
        NavigationPage PushPage(IView view, bool isRoot = false);


        // С последней страницы убирается ссылка на вью модель
        // содержимое страницы очищается (об этом отдельная луна)
        // и страница убирается из стека (внешнего или внутреннего)
        NavigationPage PopPage();
    }
}
