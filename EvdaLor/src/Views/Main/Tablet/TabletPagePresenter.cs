/*
 * Hosts a section's pages in two stacked layers: root pages sit in a bottom container, and every
 * other page sits in a top container framed above a tinted fade view whose taps run the bound
 * Command. DisplaySectionAsync rebuilds both layers from a section at once. SwipePagesAsync and
 * FadePageAsync animate a change between two pages inside the top layer. After either animation,
 * views that report FinalyClosed are removed from the top container in a callback queued on
 * MainThread. On phones only the bottom container is added, so the fade view and the top frame are
 * never part of the layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using EvdaLor.Const;
using EvdaLor.Controls;
using EvdaLor.Effects;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Utils;
using Xamarin.Forms;
using NavigationPage = EvdaLor.Navigation.NavigationPage;

namespace EvdaLor.Views.Main.Tablet
{
    class TabletPagePresenter : OrientedAbsoluteLayout, IPagePresenter
    {
        /// <summary>
        /// Bound by the fade view in the constructor, so tapping the tinted area runs this command.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TabletPagePresenter));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TabletPagePresenter));

        /// <summary>
        /// Read from DependencyService once, in the constructor.
        /// </summary>
        readonly IDeviceScreenManager screenManager;
        /// <summary>
        /// Holds the non-root pages and clips them, so pages parked off-screen during a swipe are
        /// not drawn outside the panel.
        /// </summary>
        readonly AbsoluteLayout topContainer;
        /// <summary>
        /// Wraps topContainer with ShadowPadding so the optional shadow has room around it; its
        /// visibility and opacity drive the whole top panel.
        /// </summary>
        readonly AbsoluteLayout topContainerFrame;
        readonly AbsoluteLayout bottomContainer;
        readonly TouchView fadeView;

        /// <summary>
        /// Relative x, y, width and height for the top panel. For example, with the landscape
        /// values on an 800-wide screen, 0.3 gives a 240-wide panel centred by the .5 anchors.
        /// </summary>
        Rectangle childBoundsPrortrait = new Rectangle(.5, .5, .8, .8);
        Rectangle childBoundsLandscape = new Rectangle(.5, .5, .3, .8);
        Rectangle fadeBoundsPortrait = new Rectangle(0, 0, 1, 1);
        Rectangle fadeBoundsLandscape = new Rectangle(0, 0, 1, 1);
        AbsoluteLayoutFlags childRectFlags = AbsoluteLayoutFlags.All;
        AbsoluteLayoutFlags fadeRectFlags = AbsoluteLayoutFlags.All;
        Color fadeColor = Color.Gray.MultiplyAlpha(.5);
        public TabletPagePresenter()
        {
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;

            screenManager = DependencyService.Get<IDeviceScreenManager>();

            topContainerFrame = new AbsoluteLayout();
            // The shadow effect values are set only when this check passes; otherwise the frame
            // has no shadow.
            if (UIOptimazer.NeedShowHaddow())
            {
                topContainerFrame.SetValue(BorderEffect.ShadowColorProperty, Themes.DarkFontColor);
                topContainerFrame.SetValue(BorderEffect.ShadowRadiusProperty, General.Spacing);
            }
            // Hidden until a section with more than one page is shown or a fade starts.
            topContainerFrame.IsVisible = false;

            topContainer = new AbsoluteLayout
            {
                IsClippedToBounds = true,
                BackgroundColor = Themes.PageBackLightColor,
            };

            bottomContainer = new AbsoluteLayout();

            fadeView = new FadeButton
            {
                BackgroundColor = FadeColor,
                IsVisible = false,
                BindingContext = this,
            };
            // BindingContext is this presenter, so the path names the presenter's own Command
            // property.
            fadeView.SetBinding(TouchView.CommandProperty, nameof(Command), BindingMode.Default);

            // Root pages fill the whole presenter behind every other layer.
            Children.Add(bottomContainer, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            if (General.IsPhone)
            {
                // Phones stop here with only the bottom container in the tree.
                return;
            }

            // Adds a thin strip along the bottom edge, one percent of the height, shaded from
            // transparent to a faint dark tint.
            Children.Add(new GradientContentView
            {
                Content = new BoxView(),
                StartColor = Color.Transparent,
                EndColor = Color.FromHex("#1F000000")
            }, 
            new Rectangle(0, 1, 1, 0.01), AbsoluteLayoutFlags.All);

            // Added after the bottom layers and before the frame, so it sits between the root page
            // and the top panel.
            Children.Add(fadeView, 
                new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.None);

            topContainerFrame.Padding = General.ShadowPadding;
            topContainerFrame.Children.Add(topContainer, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            Children.Add(topContainerFrame, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.None);
        }
        /// <summary>
        /// Each setter below caches the value and also writes it onto the fade view or the top
        /// frame; the getter returns only the cached field.
        /// </summary>
        public Rectangle ChildBoundsPrortrait
        {
            get { return childBoundsPrortrait; }
            set
            {
                childBoundsPrortrait = value;
                topContainerFrame.SetValue(PortraitBoundsProperty, value);
            }
        }
        public Rectangle ChildBoundsLandscape
        {
            get { return childBoundsLandscape; }
            set
            {
                childBoundsLandscape = value;
                topContainerFrame.SetValue(LandscapeBoundsProperty, value);
            }
        }
        public Rectangle FadeBoundsPortrait
        {
            get { return fadeBoundsPortrait; }
            set
            {
                fadeBoundsPortrait = value;
                fadeView.SetValue(PortraitBoundsProperty, value);
            }
        }
        public Rectangle FadeBoundsLandscape
        {
            get { return fadeBoundsLandscape; }
            set
            {
                fadeBoundsLandscape = value;
                fadeView.SetValue(LandscapeBoundsProperty, value);
            }
        }
        public AbsoluteLayoutFlags ChildRectFlags
        {
            get { return childRectFlags; }
            set
            {
                childRectFlags = value;
                topContainerFrame.SetValue(AbsoluteLayout.LayoutFlagsProperty, value);
            }
        }
        public AbsoluteLayoutFlags FadeRectFlags
        {
            get { return fadeRectFlags; }
            set
            {
                fadeRectFlags = value;
                fadeView.SetValue(AbsoluteLayout.LayoutFlagsProperty, value);
            }
        }
        public Color FadeColor
        {
            get { return fadeColor; }
            set
            {
                fadeColor = value;
                fadeView.BackgroundColor = value;
            }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Existing children are copied first, then the section's pages are attached, and only then
        /// are the copied views removed, so a container is never left empty in between. Returns a
        /// fixed 100 ms delay rather than waiting on layout.
        /// </summary>
        public Task DisplaySectionAsync(ISection section)
        {
            var bottomViewsToRemove = bottomContainer.Children.ToList();
            var topViewsToRemove = topContainer.Children.ToList();
            foreach (var page in section.AllPages)
            {
                GetContainer(page).Children.Add(page.View as View, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            }
            // A section with a single root page hides the fade view and the top panel; two or more
            // pages show both at full opacity.
            fadeView.IsVisible = section.PagesCount > 1;
            fadeView.Opacity = section.PagesCount > 1 ? 1 : 0;
            topContainerFrame.IsVisible = section.PagesCount > 1;
            foreach(var view in bottomViewsToRemove)
            {
                bottomContainer.Children.Remove(view);
            }
            foreach (var view in topViewsToRemove)
            {
                topContainer.Children.Remove(view);
            }
            return Task.Delay(100);
        }

        /// <summary>
        /// Does no layout work; the pages are attached when EndDisplaySectionAsync calls
        /// DisplaySectionAsync.
        /// </summary>
        public Task BeginDisplaySectionAsync(ISection section)
        {
            return Task.Delay(100);
        }

        public Task EndDisplaySectionAsync(ISection section)
        {
            return DisplaySectionAsync(section);
        }

        /// <summary>
        /// Both views are cast without null checks, so both pages must have a VisualElement as
        /// their View. Forward navigation adds the new view to topContainer here, while back
        /// navigation expects it to be there already.
        /// </summary>
        public async Task SwipePagesAsync(ISection section, NavigationPage oldPage, NavigationPage newPage, bool isBack = false)
        {
            var newElement = newPage.View as VisualElement;
            var oldElement = oldPage.View as VisualElement;

            if (isBack)
            {
                // Going back, the new page starts half a panel width to the left while the old
                // page slides fully off to the right. With an 800-wide panel, new goes from -400
                // to 0 and old from 0 to 800 over 250 ms.
                newElement.TranslationX = -topContainer.Width / 2;
                newElement.IsVisible = true;
                oldElement.TranslationX = 0;

                await Task.WhenAll(
                    newElement.TranslateTo(0, 0, 250, Easing.CubicIn),
                    oldElement.TranslateTo(topContainer.Width, 0, 250, Easing.CubicIn)
                );
            }
            else
            {
                // Going forward, the new page enters from the right edge while the old one moves
                // half a width left. With an 800-wide panel, new goes from 800 to 0 and old from 0
                // to -400.
                newElement.TranslationX = topContainer.Width;
                newElement.IsVisible = true;
                oldElement.TranslationX = 0;

                topContainer.Children.Add(newElement as View, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

                await Task.WhenAll(
                    newElement.TranslateTo(0, 0, 250, Easing.CubicIn),
                    oldElement.TranslateTo(-topContainer.Width / 2, 0, 250, Easing.CubicIn)
                    );
            }

            // Removal is queued instead of done inline, and only views flagged FinalyClosed go; an
            // old page without that flag stays in the container off to one side.
            MainThread.Enqueue(() =>
            {
                foreach (var view in topContainer.Children.OfType<IView>().Where(v => v.FinalyClosed).ToList())
                {
                    topContainer.Children.Remove(view as View);
                }
            });
        }

        /// <summary>
        /// Either page may be null. A new page makes the top panel fade in; with no new page, an
        /// old page makes it fade out. The fade view is animated in the same pass.
        /// </summary>
        public async Task FadePageAsync(ISection section, NavigationPage oldPage, NavigationPage newPage)
        {
            var tasks = new List<Task>();

            var newElement = newPage?.View as View;
            var oldElement = oldPage?.View as View;

            topContainerFrame.IsVisible = true;

            if (newElement != null)
            {
                // Starts almost transparent so the page can be attached and laid out before it
                // becomes visible.
                topContainerFrame.Opacity = .01;

                if (!topContainer.Children.Contains(newElement))
                {
                    topContainer.Children.Add(newElement, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
                    // The short wait runs only when the view was just attached; a page already in
                    // the container fades straight in.
                    await Task.Delay(50);
                }
                
                tasks.Add(topContainerFrame.FadeTo(1, 250, Easing.Linear));
            }
            else if(oldElement != null)
            {
                topContainerFrame.Opacity = 1;
                tasks.Add(topContainerFrame.FadeTo(0, 250, Easing.Linear));
            }

            // The fade view's target is 1 for two or more pages and 0 otherwise. With one page it
            // starts and ends at 0; with none it fades from 1 to 0.
            fadeView.Opacity = section.PagesCount == 1 ? 0 : 1;
            fadeView.IsVisible = true;
            tasks.Add(fadeView.FadeTo(section.PagesCount > 1 ? 1 : 0, 250, Easing.Linear));

            await Task.WhenAll(tasks);
            // After the animations, the fade view and frame stay visible only for a section with
            // more than one page.
            fadeView.IsVisible = section.PagesCount > 1;
            topContainerFrame.IsVisible = section.PagesCount > 1;

            MainThread.Enqueue(() =>
            {
                foreach (var view in topContainer.Children.OfType<IView>().Where(v => v.FinalyClosed).ToList())
                {
                    topContainer.Children.Remove(view as View);
                }
            });
        }

        /// <summary>
        /// Only RootPage maps to the bottom container; SubPage and any other value go to the top
        /// one.
        /// </summary>
        AbsoluteLayout GetContainer(NavigationPage page)
        {
            switch (page.DisplayType)
            {
                case PageType.SubPage:
                // Any display type other than RootPage goes to the top panel.
                default:
                    return topContainer;
                case PageType.RootPage:
                    return bottomContainer;
            }
        }
    }
}
