// Stands in for the renderers: Xamarin.Forms' Android renderers, which draw the Forms visual tree, and the
// Android head's native views (004's NativeViews, widgets and cells), which draw the pages made of
// NativeContentView<TViewModel> straight from their view model. Here both are drawn as text, one element
// a line, only what is visible: the page's type and title, labels, buttons, entries with their
// placeholders, tappable views (in brackets), and for natively drawn pages the view model's items (their
// texts and commands). The open dialog, or Forms' own alert, is drawn last, over the page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Autofac;
using EvdaLor.Controls;
using EvdaLor.Mvvm;
using EvdaLor.Navigation;
using EvdaLor.Services;
using EvdaLor.Utils;
using Xamarin.Forms;
using FormsImage = Xamarin.Forms.Image;

namespace EvdaLor.Host.Rendering
{
    /// <summary>One rendering: the text, and the elements typed input can reach.</summary>
    public sealed class RenderedScreen
    {
        internal RenderedScreen(string text, List<Line> lines, int inputFrom)
        {
            Text = text;
            Lines = lines;
            InputFrom = inputFrom;
        }

        public string Text { get; }

        internal List<Line> Lines { get; }

        /// <summary>Input reaches the lines from here on (an open dialog takes all input).</summary>
        internal int InputFrom { get; }
    }

    internal sealed class Line
    {
        public int Indent;
        public readonly List<Segment> Segments = new List<Segment>();

        public override string ToString() => new string(' ', Indent * 2) + string.Join(" ", Segments.Select(s => s.Display));
    }

    internal sealed class Segment
    {
        public string Display;
        /// <summary>The text that input matches.</summary>
        public string Match;
        public Action Tap;
        public Action<string> Type;
    }

    internal sealed class TextRenderer
    {
        private const int MaxItems = 40;
        private const int MaxDepth = 4;
        private static readonly Regex textName = new Regex(
            @"^(Title|Name|Nick[Nn]ame|Nick|Text|Message|Description|Sub[Tt]itle|Caption|Header|Date|DateString|Price|PriceString|NumberString|ButtonText|CrystalText|InSeriesName|OwnerName|Level|LevelName|Email|FirstName|LastName|City|Result|Status|State)$|(Title|Name|Text|Message|String)$");
        private static readonly Regex numberName = new Regex(@"^(Position|Score|Stars|LikeCount|CommentsCount|Power)$");
        private static readonly Regex notText = new Regex(@"(Url|Image|Icon|Avatar|Cover|Path|Color|Font|Key|Token|Serialized|Logo|Id|Password)", RegexOptions.IgnoreCase);

        private readonly HostedApp host;
        private readonly List<Line> lines = new List<Line>();
        private readonly Stack<Action> tapContext = new Stack<Action>();
        private readonly HashSet<object> visited = new HashSet<object>(ReferenceEqualityComparer.Instance);
        private int indent;
        /// <summary>The line limit of the description in a page's header row (its DescriptionMaxLines).</summary>
        private int? descriptionLines;

        private TextRenderer(HostedApp host)
        {
            this.host = host;
        }

        /// <summary>Renders what is on screen. Call on the main loop.</summary>
        public static RenderedScreen Render(HostedApp host)
        {
            var renderer = new TextRenderer(host);
            var inputFrom = renderer.RenderScreen();
            var text = string.Join("\n", renderer.lines.Select(l => l.ToString().TrimEnd()));
            return new RenderedScreen(text, renderer.lines, inputFrom);
        }

        private int RenderScreen()
        {
            var page = host.ShownPage();
            if (page == null)
            {
                Add("(no page)");
                return 0;
            }

            Layout(page);
            Header("==", page, page.Title);
            RenderElement(page);

            var inputFrom = 0;
            var dialog = host.DialogHost.Current;
            if (dialog != null)
            {
                inputFrom = lines.Count;
                Layout(dialog.View);
                indent = 0;
                Header("== dialog:", dialog.View, null);
                RenderElement(dialog.View);
            }

            var alert = host.Alerts.Current;
            if (alert != null)
            {
                inputFrom = lines.Count;
                indent = 0;
                Add("== alert: " + alert.Title);
                if (!string.IsNullOrEmpty(alert.Message))
                    Add(alert.Message);
                var line = NewLine();
                foreach (var button in alert.Buttons)
                {
                    var text = button;
                    line.Segments.Add(new Segment { Display = "[" + text + "]", Match = text, Tap = () => alert.Answer(text) });
                }
            }

            foreach (var uri in host.PlatformServices.OpenedUris.ToList())
                Add("(opened outside the app: " + uri + ")");
            // What the Android head asked Android to start: a page to view, an app, a mail to send.
            foreach (var intent in host.Activity.StartedActivities.ToList())
            {
                if (intent.Action == Android.Content.Intent.ActionSend)
                    Add($"(mail handed to the mail app: to {string.Join(", ", intent.GetStringArrayExtra(Android.Content.Intent.ExtraEmail) ?? new string[0])} — {intent.GetStringExtra(Android.Content.Intent.ExtraSubject)})");
                else
                    Add("(opened outside the app: " + (intent.Data?.ToString() ?? intent.Package) + ")");
            }
            return inputFrom;
        }

        private void Layout(VisualElement element)
        {
            try
            {
                var bounds = new Rectangle(0, 0, host.Screen.Width, host.Screen.Height);
                // In this stub a dialog's view, or an item's content made from a template, is laid
                // out by itself at the screen's top left. Its size is its measured or requested
                // size, capped by the screen. In Xamarin.Forms, the parent's layout pass places
                // and sizes each child, so positions here need not match the device.
                if (element is View view && !(element is Page))
                {
                    var size = view.Measure(bounds.Width, bounds.Height, MeasureFlags.IncludeMargins).Request;
                    bounds = new Rectangle(0, 0, Math.Min(bounds.Width, Math.Max(size.Width, view.WidthRequest)), Math.Min(bounds.Height, Math.Max(size.Height, view.HeightRequest)));
                }
                if (element.Bounds != bounds)
                    element.Layout(bounds);
            }
            catch (Exception)
            {
                // A layout that fails here would fail on the device's layout pass too; the text is
                // still worth showing.
            }
        }

        private void Header(string prefix, object view, string title)
        {
            var viewModel = (view as BindableObject)?.BindingContext;
            var text = prefix + " " + TypeName(view.GetType());
            if (viewModel != null && !(viewModel is string))
                text += " (" + TypeName(viewModel.GetType()) + ")";
            if (!string.IsNullOrWhiteSpace(title))
                text += " — " + title;
            Add(text);
        }

        #region Forms elements

        private void RenderElement(Element element, IList<Element> siblings = null, int index = 0)
        {
            if (element == null)
                return;
            if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0.01 || OffScreen(visual)))
                return;
            if (!visited.Add(element))
                return;
            // The phone main page's own top bar lies under the presenter, whose pages cover it.
            if (element is RootPageTopBarView && siblings != null && siblings.Skip(index + 1).OfType<IPagePresenter>().Any())
                return;

            switch (element)
            {
                case IPagePresenter presenter:
                    RenderPresenter(presenter);
                    return;
                case Views.Reader.ReaderControl reader:
                    RenderReader(reader);
                    return;
                case View view when IsNativeContentView(view.GetType()):
                    RenderNativePage(view.BindingContext);
                    return;
                case Label label:
                    // A label with a command of its own to tap (a link) is tapped like a button.
                    var labelTap = label.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command != null) ? TapActionOf(label) : null;
                    if (labelTap != null)
                        tapContext.Push(labelTap);
                    AddText(LabelText(label), label);
                    if (labelTap != null)
                        tapContext.Pop();
                    return;
                case FormsRatingView ratingView:
                    AddStars(ratingView.Rating, ratingView.NumStars, ratingView.IsIndicator ? (Action<int>)null : n => ratingView.Rating = n);
                    return;
                case Button button:
                    // Only SendClicked is raised here, so the button's Pressed and Released events
                    // never fire. Xamarin.Forms' Android button raises Pressed and Released around
                    // the touch, as well as Clicked.
                    AddTappable(button.Text ?? ImageName(button.ImageSource) ?? "button", () => ((IButtonController)button).SendClicked(), button);
                    return;
                case Xamarin.Forms.ImageButton imageButton:
                    AddTappable(ImageName(imageButton.Source) ?? "button", () => ((IButtonController)imageButton).SendClicked(), imageButton);
                    return;
                case Entry entry:
                    // A search entry: a tap is the keyboard's search key.
                    AddEntry(entry.Placeholder, entry.Text, entry.IsPassword, value => entry.Text = value, entry,
                        entry.ReturnType == ReturnType.Search ? () => ((IEntryController)entry).SendCompleted() : (Action)null);
                    return;
                case Editor editor:
                    AddEntry(editor.Placeholder, editor.Text, false, value => editor.Text = value, editor);
                    return;
                case SearchBar searchBar:
                    AddEntry(searchBar.Placeholder, searchBar.Text, false, value => searchBar.Text = value, searchBar, () =>
                    {
                        var command = searchBar.SearchCommand;
                        if (command != null && command.CanExecute(searchBar.SearchCommandParameter))
                            command.Execute(searchBar.SearchCommandParameter);
                        ((ISearchBarController)searchBar).OnSearchButtonPressed();
                    });
                    return;
                case Switch toggle:
                    AddTappable(toggle.IsToggled ? "on" : "off", () => toggle.IsToggled = !toggle.IsToggled, toggle, "(" , ")");
                    return;
                case CheckBox checkBox:
                    AddTappable(checkBox.IsChecked ? "on" : "off", () => checkBox.IsChecked = !checkBox.IsChecked, checkBox, "(", ")");
                    return;
                case DatePicker datePicker:
                    // The date dialog: `type Date 1990-05-17` (or the placeholder the app's picker shows without a date).
                    var extPicker = datePicker as ExtDatePicker;
                    AddEntry(extPicker?.Placeholder ?? "Date", extPicker != null && extPicker.NullableDate == null ? "" : datePicker.Date.ToString(string.IsNullOrEmpty(datePicker.Format) ? "d" : datePicker.Format), false,
                        value => datePicker.Date = DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date)
                            ? date : throw new InputException($"\"{value}\" is no date (as 1990-05-17)"), datePicker);
                    return;
                case Picker picker:
                    // A picker here is only text: it takes no tap and no typed value, and its
                    // SelectedItem is shown by ToString. Xamarin.Forms' Android picker opens a
                    // list dialog when tapped and shows items through ItemDisplayBinding.
                    AddText((picker.Title ?? "Pick") + ": " + (picker.SelectedItem ?? "-"), picker);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning && !CoveredByLaterSibling(siblings, index))
                        Add("(loading)");
                    return;
                case ListView listView:
                    RenderListView(listView);
                    return;
                // Images are not drawn in this stub. They only name a tappable view that has no
                // text (see FallbackName). Xamarin.Forms' Android renderer draws them.
                case FormsImage _:
                    return;
            }

            // Views drawn natively from their items (the app's HorizontalListView, GridView,
            // NativeListView, CarouselView ...): no Forms children, an ItemsSource.
            if (element is View leaf && !element.LogicalChildren.Any() && TryGetItems(leaf, out var items, out var template))
            {
                RenderItemsView(leaf, items, template);
                return;
            }

            var tap = TapActionOf(element);
            if (tap == null)
            {
                RenderChildren(element);
                return;
            }

            var before = CountTargets();
            tapContext.Push(tap);
            RenderChildren(element);
            tapContext.Pop();
            if (CountTargets() == before)
                AddTappable(FallbackName(element), tap, element as VisualElement);
        }

        private void RenderChildren(Element element)
        {
            var children = element.LogicalChildren.ToList();
            for (var i = 0; i < children.Count; i++)
                RenderElement(children[i], children, i);
        }

        /// <summary>Moved off the screen (a bottom bar slid away, a page slid out).</summary>
        private bool OffScreen(VisualElement visual) =>
            Math.Abs(visual.TranslationX) >= host.Screen.Width - 1 || Math.Abs(visual.TranslationY) >= host.Screen.Height - 1;

        private static bool CoveredByLaterSibling(IList<Element> siblings, int index)
        {
            if (siblings == null)
                return false;
            for (var i = index + 1; i < siblings.Count; i++)
            {
                if (siblings[i] is VisualElement visual && visual.IsVisible && (visual is IView || visual is IPagePresenter))
                    return true;
            }
            return false;
        }

        private void RenderPresenter(IPagePresenter presenter)
        {
            var section = host.Container?.Resolve<IMainPageNavigator>().ActiveSection;
            var pages = section?.AllPages;
            if (pages == null || pages.Count == 0)
            {
                Add("(loading)");
                return;
            }

            var shown = new List<Navigation.NavigationPage> { pages[pages.Count - 1] };
            // A tablet shows the section's root page under the panel of the page pushed on it.
            if (!Const.General.IsPhone && pages.Count > 1)
                shown.Insert(0, pages[0]);

            foreach (var page in shown)
            {
                var view = page.View as Element;
                if (view == null)
                    continue;
                indent = 0;
                Layout((VisualElement)view);
                Header("--", view, null);
                RenderElement(view);
            }
            indent = 0;
        }

        private void RenderListView(ListView listView)
        {
            var cells = listView.TemplatedItems;
            // Only the first MaxItems cells are drawn and can take input; later ones are only
            // counted. The list's Header and Footer are not drawn. Xamarin.Forms' Android ListView
            // scrolls to every row and draws its header and footer.
            var count = Math.Min(cells.Count, MaxItems);
            for (var i = 0; i < count; i++)
            {
                Cell cell;
                try
                {
                    cell = cells[i];
                }
                catch (Exception)
                {
                    continue;
                }
                var row = i;
                // Every row is reported as in group 0, at its index in TemplatedItems.
                // Xamarin.Forms' Android ListView reports the row's real group and index within
                // that group.
                Action tapRow = () => listView.NotifyRowTapped(0, row, cell);
                tapContext.Push(tapRow);
                var before = CountTargets();
                switch (cell)
                {
                    case ViewCell viewCell:
                        RenderElement(viewCell.View);
                        break;
                    case TextCell textCell:
                        AddText(textCell.Text, null);
                        AddText(textCell.Detail, null);
                        break;
                    case SwitchCell switchCell:
                        AddTappable(switchCell.Text + (switchCell.On ? " (on)" : " (off)"), () => switchCell.On = !switchCell.On, null);
                        break;
                    case EntryCell entryCell:
                        AddEntry(entryCell.Label ?? entryCell.Placeholder, entryCell.Text, false, value => entryCell.Text = value, null);
                        break;
                }
                tapContext.Pop();
                if (CountTargets() == before)
                    AddTappable("row " + (i + 1), tapRow, null);
            }
            if (cells.Count > count)
                Add($"(… {cells.Count - count} more)");
        }

        private void RenderItemsView(View view, IList items, object template)
        {
            var count = Math.Min(items.Count, MaxItems);
            for (var i = 0; i < count; i++)
            {
                var item = items[i];
                if (item == null)
                    continue;
                var dataTemplate = template as DataTemplate;
                if (dataTemplate is DataTemplateSelector selector)
                    dataTemplate = selector.SelectTemplate(item, view);
                View content = null;
                if (dataTemplate != null)
                {
                    try
                    {
                        content = ItemContent(dataTemplate.CreateContent());
                    }
                    catch (Exception)
                    {
                        content = null;
                    }
                }

                if (content != null)
                {
                    content.BindingContext = item;
                    content.Parent = view;
                    Layout(content);
                    RenderElement(content);
                }
                else
                {
                    RenderItem(item, view.BindingContext, 0);
                }
            }
            if (items.Count > count)
                Add($"(… {items.Count - count} more)");
        }

        private static View ItemContent(object created)
        {
            switch (created)
            {
                case View view:
                    return view;
                case ViewCell cell:
                    return cell.View;
                default:
                    return null;
            }
        }

        private static bool TryGetItems(View view, out IList items, out object template)
        {
            items = null;
            template = null;
            var source = view.GetType().GetProperty("ItemsSource", BindingFlags.Public | BindingFlags.Instance);
            if (source == null)
                return false;
            var value = SafeGet(source, view) as IEnumerable;
            if (value == null || value is string)
                return false;
            items = value as IList ?? value.Cast<object>().ToList();
            template = SafeGet(view.GetType().GetProperty("ItemTemplate", BindingFlags.Public | BindingFlags.Instance), view);
            return true;
        }

        #endregion

        #region Natively drawn pages and items

        private static bool IsNativeContentView(Type type)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(NativeContentView<>))
                    return true;
            }
            return false;
        }

        private void RenderNativePage(object viewModel)
        {
            if (viewModel == null)
                return;

            var texts = Texts(viewModel, includeData: false);
            if (texts.Count > 0)
                Add(string.Join(" — ", texts));

            IList items = null;
            if (viewModel is IListPageViewModel list)
                items = list.AllItemsCollection;
            else if (viewModel is IListOrientedPageViewModel oriented)
                items = host.Screen.Width > host.Screen.Height ? oriented.LandscapeCollection : oriented.PortraitCollection;

            // A gallery (004's preview pager): the images it pages through.
            if (viewModel.GetType().GetProperty("Images")?.GetValue(viewModel) is IEnumerable<string> images)
            {
                foreach (var image in images)
                    Add("image: " + (Uri.TryCreate(image ?? "", UriKind.Absolute, out var uri) ? uri.AbsolutePath : image));
            }

            // 004's phone start page draws the page's loader (the layout's network error, with its
            // retry) above the news.
            var pageLoader = viewModel is ViewModels.Main.StartViewModel start && !host.Settings.IsTablet ? start.Loader : null;
            if (items != null)
            {
                var count = Math.Min(items.Count, MaxItems);
                for (var i = 0; i < count; i++)
                {
                    if (pageLoader != null && items[i] is DataModel.IDateable)
                    {
                        RenderLoader(pageLoader);
                        pageLoader = null;
                    }
                    RenderItem(items[i], viewModel, 0);
                }
                if (items.Count > count)
                    Add($"(… {items.Count - count} more)");
            }
            if (pageLoader != null)
                RenderLoader(pageLoader);

            RenderWritePanel(viewModel);
            // 004's NewsPreviewPageRenderer: a pager of the news images.
            if (viewModel is ViewModels.Main.NewsPreviewViewModel preview && preview.Images != null)
                foreach (var image in preview.Images)
                    Add("image: " + (image == null ? "-" : FileName(image)));
            // 004's SupportMessagePanelWidget: the text box under the messages (its send button is SaveCommand).
            if (viewModel is ViewModels.Profile.SupportMessageViewModel support)
                AddEntry(Localization.AppResources.CommentPlaceholder, support.MyText, false, value => support.MyText = value, null);

            // The page's own buttons: its commands that take no item.
            var line = new Line { Indent = indent };
            foreach (var command in Commands(viewModel))
            {
                if (command.Parameter != null || !CanExecute(command.Command, null))
                    continue;
                var c = command;
                line.Segments.Add(new Segment { Display = "[" + c.Name + "]", Match = c.Name, Tap = () => c.Command.Execute(null) });
            }
            if (line.Segments.Count > 0)
                lines.Add(line);
        }

        /// <summary>An item of a natively drawn list: its texts on one line (tapping them runs its
        /// navigation command), its commands as buttons, its own items below it.</summary>
        private void RenderItem(object item, object pageViewModel, int depth)
        {
            if (item == null || depth > MaxDepth || !visited.Add(item))
                return;

            var saved = indent;
            indent = saved + (depth > 0 ? 1 : 0);
            try
            {
                if (item.GetType() == typeof(object) || item is bool)
                    return; // a layout's placeholder row (the tablet's mirrored first row, the series list's spacer)
                switch (item)
                {
                    case string text:
                        Add(text);
                        return;
                    case ICommand command:
                        var name = CommandNameOn(pageViewModel, command) ?? "open";
                        AddTappable(name, () => { if (command.CanExecute(null)) command.Execute(null); }, null);
                        return;
                    case View view:
                        RenderElement(view);
                        return;
                    case ILoader loader:
                        RenderLoader(loader);
                        return;
                    case ViewModels.Main.ReviewSwitchViewModel reviewSwitch:
                        RenderSortSwitch(reviewSwitch.ReviewProvider?.SortType, reviewSwitch.SwitchReviewCommand, Localization.AppResources.NewReviews, Localization.AppResources.PopularReviews);
                        return;
                    case ViewModels.Main.CommentSwitchViewModel commentSwitch:
                        RenderSortSwitch(commentSwitch.CommentProvider?.SortType, commentSwitch.SwitchCommentsCommand, Localization.AppResources.NewComments, Localization.AppResources.PopularComment);
                        return;
                    case ViewModels.Main.BigFontString header:
                        Add(header.Value);
                        return;
                    case ViewModels.Main.SmallFontString note:
                        Add(note.Value);
                        return;
                    case DataModel.Friend friend:
                        // 004's friend cells mark the friend viewed as they come on screen.
                        friend.IsViewved = true;
                        break;
                    case IEnumerable<DataModel.Subscription> _:
                        return; // drawn in the series' header (004's FullSeriesCell)
                    case DataModel.Subscription subscription:
                        // 004's SubscriptionView: the running one with its end, the offer with its buy button.
                        if (subscription.IsActive)
                            Add("• " + subscription.ActivityTitle + " " + subscription.ExpirationDateString);
                        Add("• " + string.Join(" — ", new[] { subscription.IsActive ? subscription.RenewTitle : subscription.Title, subscription.Discount > 0 && subscription.Discount < 100 ? subscription.DiscountString : null, subscription.Description }.Where(t => !string.IsNullOrWhiteSpace(t))));
                        if (subscription.SubscribeCommand != null && CanExecute(subscription.SubscribeCommand, subscription))
                            lines.Add(new Line { Indent = indent + 1, Segments = { new Segment { Display = "[Subscribe " + subscription.Price + "]", Match = "Subscribe " + subscription.Price, Tap = () => { if (subscription.SubscribeCommand.CanExecute(subscription)) subscription.SubscribeCommand.Execute(subscription); } } } });
                        return;
                    case ViewModels.Main.ProfileAttacher attacher:
                        // 004's AttachSocialLoginView.
                        Add("• " + Localization.AppResources.NewsFriendsInviteVk);
                        indent++;
                        AddTappable(Localization.AppResources.LoginAttachVk, () => attacher.LoginVkCommand.Execute(null), null);
                        return;
                }

                var type = item.GetType();
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ViewModels.Main.SearchViewModel.ItemViewModel<>))
                {
                    // A search hit: 004's cell draws its data, with the search's commands.
                    indent = saved;
                    RenderItem(type.GetProperty("Data").GetValue(item), type.GetProperty("ViewModel").GetValue(item), depth);
                    return;
                }

                if (item == pageViewModel)
                {
                    // The page's header row, drawn from the page's view model itself: its texts, and
                    // the data it shows (a profile's user, a leaderboard's podium).
                    var header = Texts(item, includeData: false);
                    if (header.Count > 0)
                        Add(string.Join(" — ", header));
                    foreach (var data in DataOf(item))
                        RenderItem(data, pageViewModel, depth + 1);
                    // The series or single the page is about (004's FullSeriesCell, the single's cell),
                    // its description as many lines as the page lets it.
                    descriptionLines = SafeGet(item.GetType().GetProperty("DescriptionMaxLines"), item) as int?;
                    foreach (var widget in WrappedItems(item).OfType<IWidget>().Where(w => !(w is ViewModels.Widgets.ShelfWidget)))
                        RenderItem(widget, pageViewModel, depth + 1);
                    descriptionLines = null;
                    // A series or single page's header cell shows the title's rating.
                    foreach (var data in WrappedItems(item).OfType<IWidget>().SelectMany(DataOf))
                    {
                        var rating = (data as DataModel.Series)?.Rating ?? (data as DataModel.Single)?.Rating;
                        if (rating != null)
                            Add($"Rating {rating.Rating:0.##} ({rating.Count})");
                    }
                    // FullSeriesCell's notification switch with its label; "ended" for a finished series.
                    foreach (var series in WrappedItems(item).OfType<ViewModels.Widgets.SeriesWidget>())
                    {
                        Add(series.Data.IsFinished ? Localization.AppResources.SeriesWasEnded : Localization.AppResources.SeriesNovelsNotify);
                        if (!series.Data.IsFinished)
                            AddTappable(series.NotifyOnNewSingles ? "on" : "off", () => series.NotifyOnNewSingles = !series.NotifyOnNewSingles, null, "(", ")");
                    }
                    return;
                }

                if (item is ViewModels.Widgets.CollectionAdapters.SeriesGroupList.Group group && group.HeaderData is ViewModels.Main.SeriesGroupViewModel groupHeader)
                {
                    // 004's AccordionHeaderCell: the years and numbers (tapping folds the group), and
                    // unless folded the group's bundles, with a buy button showing the price.
                    var titles = new[] { groupHeader.Model.LeftTitle, groupHeader.Model.RightTitle }.Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
                    if (group.ShowAccordionHeader && titles.Count > 0)
                        AddTappable(string.Join(" — ", titles), () => group.CollapseCommand.Execute(null), null);
                    foreach (var bundle in group.IsCollapsed ? new List<ViewModels.Main.BundleViewModel>() : groupHeader.Bundles)
                    {
                        if (bundle.IsPurchased)
                        {
                            Add("• " + bundle.Model.PurchasedBundleDescription);
                            continue;
                        }
                        Add("• " + string.Join(" — ", new[] { bundle.Model.Title, bundle.Discount > 0 && bundle.Discount < 100 ? bundle.DiscountString : null, bundle.Model.Description }.Where(t => !string.IsNullOrWhiteSpace(t))));
                        var b = bundle;
                        if (b.PurchaseCommand != null && CanExecute(b.PurchaseCommand, b))
                            lines.Add(new Line { Indent = indent + 1, Segments = { new Segment { Display = "[Purchase " + b.Price + "]", Match = "Purchase " + b.Price, Tap = () => { if (b.PurchaseCommand.CanExecute(b)) b.PurchaseCommand.Execute(b); } } } });
                    }
                    return;
                }

                var commands = ItemCommands(item, pageViewModel);
                // 004's NewsDetailsPageRenderer makes the news cell with the page's like command.
                if (item is DataModel.News news && pageViewModel is ViewModels.Main.NewsDetailsViewModel details)
                {
                    var like = commands.FindIndex(c => c.Name == "Like");
                    var pageLike = new ItemCommand { Name = "Like", Command = details.LikeNewsCommand, Parameter = news };
                    if (like >= 0)
                        commands[like] = pageLike;
                    else
                        commands.Add(pageLike);
                }
                // 004 draws a friend action's comment link only in a page comment's cell.
                if (item is DataModel.FriendAction action && action.ResultType != DataModel.FriendActionResult.PageComment)
                    commands.RemoveAll(c => c.Name == "NavigateToComment");
                var texts = Texts(item, includeData: true);
                if (texts.Count == 0 && commands.Count == 0)
                {
                    // A row that only places widgets side by side (two series in a row): its widgets.
                    var wrapped = WrappedItems(item).ToList();
                    if (wrapped.Count > 0)
                    {
                        indent = saved;
                        foreach (var child in wrapped)
                            RenderItem(child, pageViewModel, depth);
                        return;
                    }
                }
                // 004's library cell: the download's state beside the single (its size, paused, downloading …).
                if (item is ViewModels.Widgets.SingleWidget single && single.Data?.PurchasedSingle?.DownloadProgress is ProgressReporter download)
                    texts.Add(DownloadText(download, single));
                var primary = commands.FirstOrDefault(c => c.Name.StartsWith("Navigate", StringComparison.Ordinal) || c.Name.StartsWith("ToDetails", StringComparison.Ordinal) || c.Name.StartsWith("Open", StringComparison.Ordinal));
                var line = new Line { Indent = indent };
                if (texts.Count == 0)
                    texts.Add(Describe(item));
                for (var i = 0; i < texts.Count; i++)
                {
                    var text = texts[i];
                    if (i == 0 && primary != null)
                    {
                        var p = primary;
                        line.Segments.Add(new Segment { Display = "• [" + text + "]", Match = text, Tap = () => p.Run() });
                    }
                    else
                    {
                        line.Segments.Add(new Segment { Display = (i == 0 ? "• " : "— ") + text, Match = text });
                    }
                }
                lines.Add(line);

                var buttons = new Line { Indent = indent + 1 };
                var price = PriceOf(item);
                foreach (var command in commands)
                {
                    if (command == primary)
                        continue;
                    var c = command;
                    // A buy button shows the price, as the native cell's does.
                    var label = !string.IsNullOrWhiteSpace(price) && (c.Name.StartsWith("Buy", StringComparison.Ordinal) || c.Name.StartsWith("Purchase", StringComparison.Ordinal)) ? c.Name + " " + price : c.Name;
                    buttons.Segments.Add(new Segment { Display = "[" + label + "]", Match = label, Tap = () => c.Run() });
                }
                if (buttons.Segments.Count > 0)
                    lines.Add(buttons);

                // The item's own items (a shelf's singles, a promotion strip's promotions, a group's widgets).
                foreach (var child in ChildItems(item))
                {
                    var count = 0;
                    foreach (var childItem in child)
                    {
                        if (++count > MaxItems)
                        {
                            Add("  (…)");
                            break;
                        }
                        RenderItem(childItem, item is IViewModel || item is ObservableObject ? item : pageViewModel, depth + 1);
                    }
                }
            }
            finally
            {
                indent = saved;
            }
        }

        /// <summary>004's ReaderViewRenderer (ReaderSurface): the page shown and the taps it takes (a hidden
        /// object, the left, middle and right of the page); after the last page, 004's PromotionView over it.</summary>
        private void RenderReader(Views.Reader.ReaderControl reader)
        {
            var surface = ReaderSurface.Of(reader);
            if (surface == null)
                return;
            var pageLines = surface.Describe(out var targets).ToList();
            var promotion = reader.Promotion;
            if (promotion == null)
                pageLines.ForEach(Add);
            var line = NewLine();
            foreach (var (text, x, y) in (promotion == null ? targets : targets.Take(0)).Concat(new[] { ("left", 0.15f, 0.5f), ("middle", 0.5f, 0.5f), ("right", 0.85f, 0.5f) }))
                line.Segments.Add(new Segment { Display = "[" + text + "]", Match = text, Tap = () => surface.Tap(x, y, false) });
            if (promotion == null)
                return;
            Add("== promotion");
            if (promotion.NextSingle != null)
            {
                Add(Localization.AppResources.ReaderNextIssue);
                RenderItem(promotion.NextSingle, promotion, 1);
            }
            if (promotion.CurrentSeries is ViewModels.Reader.PromotedSeriesViewModel series)
            {
                Add(series.Series.IsFinished ? Localization.AppResources.SeriesWasEnded : Localization.AppResources.ReaderNewReleaseSoon);
                RenderItem(series, promotion, 1);
                if (!series.Series.IsFinished)
                    AddTappable((series.NotifyOnNewSingles ? "(x) " : "( ) ") + Localization.AppResources.ReaderSeriesNotify, () => series.NotifyOnNewSingles = !series.NotifyOnNewSingles, null);
            }
            if (promotion.RelatedSingles?.Count > 0)
            {
                Add(Localization.AppResources.ReaderRelatedIssues);
                foreach (var related in promotion.RelatedSingles)
                    RenderItem(related, promotion, 1);
            }
        }

        /// <summary>004's ReviewSwitchWiget / CommentSwitchWiget: newest and most popular first, the
        /// shown order disabled.</summary>
        private void RenderSortSwitch(SortType? current, ICommand command, string newest, string popular)
        {
            var line = NewLine();
            foreach (var (text, sort) in new[] { (newest, SortType.NewReview), (popular, SortType.PopularReview) })
            {
                if (current == sort || command == null)
                    line.Segments.Add(new Segment { Display = "(" + text + ")", Match = text });
                else
                    line.Segments.Add(new Segment { Display = "[" + text + "]", Match = text, Tap = () => command.Execute(sort) });
            }
        }

        /// <summary>A FormsRatingView: its stars, each tappable ("★3") unless it only shows a rating.</summary>
        private void AddStars(float rating, int count, Action<int> set)
        {
            if (set == null)
            {
                Add(string.Concat(Enumerable.Range(1, count).Select(n => Math.Round(rating) >= n ? "★" : "☆")));
                return;
            }
            var line = NewLine();
            for (var i = 1; i <= count; i++)
            {
                var n = i;
                line.Segments.Add(new Segment { Display = "[" + (Math.Round(rating) >= n ? "★" : "☆") + n + "]", Match = "★" + n, Tap = () => set(n) });
            }
        }

        /// <summary>The write panel 004 draws natively (WriteReviewPageRenderer, WriteCommentPanelWiget,
        /// WritePageCommentPanelWidget): the stars, the text box and the badge strip.</summary>
        private void RenderWritePanel(object viewModel)
        {
            if (!(viewModel is ViewModels.Main.IBadgeCollectionOwner owner))
                return;
            switch (viewModel)
            {
                case ViewModels.Main.WriteReviewViewModel review:
                    AddStars(review.Rating, 5, n => review.Rating = n);
                    AddEntry(Localization.AppResources.ReviewTextPlaceholder, review.FullText, false, value => review.FullText = value, null);
                    break;
                case ViewModels.Main.WriteCommentViewModel comment:
                    AddEntry(Localization.AppResources.CommentPlaceholder, comment.FullText, false, value => comment.FullText = value, null);
                    break;
                case ViewModels.Reader.PageCommentViewModel pageComment:
                    AddEntry(Localization.AppResources.CommentPlaceholder, pageComment.Text, false, value => pageComment.Text = value, null);
                    break;
            }
            var badges = NewLine();
            foreach (var badge in (IEnumerable<ViewModels.Main.ISelectableBadgeViewModel>)owner.CurrentBadges ?? Enumerable.Empty<ViewModels.Main.ISelectableBadgeViewModel>())
            {
                var b = badge;
                var name = b.Badge == DataModel.UserBadge.SelectButton ? "ico_badge_more" : b.Badge.Id > 0 ? "badge " + b.Badge.Id : "ico_decor_none";
                if (!CanExecute(b.BadgeCommand, null))
                    badges.Segments.Add(new Segment { Display = "(" + name + ")", Match = name });
                else
                    badges.Segments.Add(new Segment { Display = "[" + name + (b.IsSelected ? " ✓" : "") + "]", Match = name, Tap = () => b.BadgeCommand.Execute(null) });
            }
        }

        /// <summary>A "show more" row (004's ShowMoreWidget): its state as text, retry on an error.</summary>
        private void RenderLoader(ILoader loader)
        {
            switch (loader.State)
            {
                case LoaderState.Loading:
                    Add("(" + Localization.AppResources.Loading + ")");
                    break;
                case LoaderState.CanLoadMore:
                    AddTappable(Localization.AppResources.Loading, loader.LoadMore, null);
                    break;
                case LoaderState.NetworkError:
                    // 004's ShowMoreWidget retries by the loader's OnError.
                    AddTappable(Localization.AppResources.LoadingNoNetwork, loader.OnError, null);
                    break;
            }
        }

        private sealed class ItemCommand
        {
            public string Name;
            public ICommand Command;
            public object Parameter;

            public void Run()
            {
                if (Command.CanExecute(Parameter))
                    Command.Execute(Parameter);
            }
        }

        private sealed class CommandProperty
        {
            public string Name;
            public ICommand Command;
            /// <summary>The item type a typed command (AsyncCommand&lt;T&gt;, SyncCommand&lt;T&gt;) takes, or null.</summary>
            public Type Parameter;
        }

        /// <summary>The commands a natively drawn item offers: its own, and the page's (or owner's)
        /// typed commands that take it.</summary>
        private List<ItemCommand> ItemCommands(object item, object owner)
        {
            var result = new List<ItemCommand>();
            foreach (var command in Commands(item))
            {
                if (command.Parameter != null)
                {
                    // A typed command takes the item, or the data it wraps.
                    var parameter = command.Parameter.IsInstanceOfType(item) ? item : DataOf(item).FirstOrDefault(d => command.Parameter.IsInstanceOfType(d));
                    if (parameter != null && CanExecute(command.Command, parameter))
                        result.Add(new ItemCommand { Name = command.Name, Command = command.Command, Parameter = parameter });
                    continue;
                }
                if (CanExecute(command.Command, null))
                    result.Add(new ItemCommand { Name = command.Name, Command = command.Command, Parameter = null });
                else if (CanExecute(command.Command, item))
                    result.Add(new ItemCommand { Name = command.Name, Command = command.Command, Parameter = item });
            }
            // An item with commands of its own is drawn with those (a news item's like and details);
            // one without gets the page's commands that take it (its native cell is made with them).
            if (owner != null && owner != item && result.Count == 0)
            {
                foreach (var command in Commands(owner))
                {
                    if (command.Parameter == null || !command.Parameter.IsInstanceOfType(item) || !CanExecute(command.Command, item))
                        continue;
                    if (result.Any(r => r.Name == command.Name))
                        continue;
                    result.Add(new ItemCommand { Name = command.Name, Command = command.Command, Parameter = item });
                }
            }
            return result;
        }

        private static List<CommandProperty> Commands(object target)
        {
            var result = new List<CommandProperty>();
            // A property hidden by a derived class's (new) one counts once, as the derived one.
            var properties = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .GroupBy(p => p.Name)
                .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First());
            foreach (var property in properties)
            {
                if (!typeof(ICommand).IsAssignableFrom(property.PropertyType) || property.GetIndexParameters().Length > 0)
                    continue;
                if (property.Name == nameof(IViewModel.ReloadCommand))
                    continue;
                if (!(SafeGet(property, target) is ICommand command))
                    continue;
                result.Add(new CommandProperty { Name = CommandName(property.Name), Command = command, Parameter = CommandParameterType(command) });
            }
            return result;
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (var t = type; t != null; t = t.BaseType)
                depth++;
            return depth;
        }

        private static Type CommandParameterType(ICommand command)
        {
            for (var t = command.GetType(); t != null; t = t.BaseType)
            {
                if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(AsyncCommand<>) || t.GetGenericTypeDefinition() == typeof(SyncCommand<>)))
                    return t.GetGenericArguments()[0];
            }
            return null;
        }

        private static string CommandNameOn(object owner, ICommand command)
        {
            if (owner == null)
                return null;
            foreach (var property in owner.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (typeof(ICommand).IsAssignableFrom(property.PropertyType) && property.GetIndexParameters().Length == 0 && ReferenceEquals(SafeGet(property, owner), command))
                    return CommandName(property.Name);
            }
            return null;
        }

        private static string CommandName(string propertyName) =>
            propertyName.EndsWith("Command", StringComparison.Ordinal) && propertyName.Length > "Command".Length
                ? propertyName.Substring(0, propertyName.Length - "Command".Length)
                : propertyName;

        private static bool CanExecute(ICommand command, object parameter)
        {
            try
            {
                return command.CanExecute(parameter);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string DownloadText(ProgressReporter download, ViewModels.Widgets.SingleWidget widget)
        {
            var info = download.State == ProgressState.Paused ? Localization.AppResources.DownloadPaused
                : download.State == ProgressState.InProgress || download.State == ProgressState.Waiting ? string.Format(Localization.AppResources.DownloadFormat, download.Progress)
                : widget.FilesSize;
            return $"{info} ({download.State} {download.Current}/{download.Total})";
        }

        /// <summary>The price of what an item sells (its data's in-app offer), or null.</summary>
        private static string PriceOf(object item)
        {
            foreach (var target in new[] { item }.Concat(DataOf(item)))
            {
                if (SafeGet(target.GetType().GetProperty("InApp", BindingFlags.Public | BindingFlags.Instance), target) is DataModel.InApp inApp)
                    return inApp.IsFree ? Localization.AppResources.Free : inApp.Price;
            }
            return null;
        }

        /// <summary>The view models a row object holds in its properties.</summary>
        private static IEnumerable<object> WrappedItems(object item)
        {
            foreach (var property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = property.PropertyType;
                if (property.GetIndexParameters().Length > 0 || type.IsValueType || type == typeof(string) || typeof(IEnumerable).IsAssignableFrom(type) || typeof(ICommand).IsAssignableFrom(type))
                    continue;
                if (!(type.Namespace ?? "").StartsWith("EvdaLor.ViewModels", StringComparison.Ordinal) && !typeof(IWidget).IsAssignableFrom(type))
                    continue;
                var value = SafeGet(property, item);
                if (value != null)
                    yield return value;
            }
        }

        /// <summary>The collections an item holds whose entries are drawn as its own items.</summary>
        private static IEnumerable<IEnumerable> ChildItems(object item)
        {
            if (item is IEnumerable collection && !(item is string) && (item.GetType().Namespace ?? "").StartsWith("EvdaLor", StringComparison.Ordinal))
            {
                yield return collection;
                yield break;
            }
            if (item is ViewModels.Widgets.FeaturedWidget featured && featured.Data != null)
            {
                yield return featured.Data;
                yield break;
            }
            var ns = item.GetType().Namespace ?? "";
            if (!ns.StartsWith("EvdaLor.ViewModels", StringComparison.Ordinal) && !ns.StartsWith("EvdaLor.Mvvm", StringComparison.Ordinal) && !ns.StartsWith("EvdaLor.Services", StringComparison.Ordinal))
                yield break;
            foreach (var property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || property.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
                    continue;
                if (property.Name == "Data" || property.Name.StartsWith("Serialized", StringComparison.Ordinal))
                    continue;
                var elementType = ElementType(property.PropertyType);
                if (elementType == null || elementType.IsPrimitive || elementType == typeof(string) || elementType.IsEnum || !(elementType.Namespace ?? "").StartsWith("EvdaLor", StringComparison.Ordinal) && elementType != typeof(object))
                    continue;
                if (SafeGet(property, item) is IEnumerable value)
                    yield return value;
            }
        }

        private static Type ElementType(Type enumerable)
        {
            if (enumerable.IsArray)
                return enumerable.GetElementType();
            foreach (var type in new[] { enumerable }.Concat(enumerable.GetInterfaces()))
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    return type.GetGenericArguments()[0];
            }
            return typeof(IList).IsAssignableFrom(enumerable) ? typeof(object) : null;
        }

        /// <summary>The texts an object shows: its text properties (title, name, text, message ...), and
        /// with includeData those of the data it wraps (a widget's Data).</summary>
        private List<string> Texts(object target, bool includeData)
        {
            var result = new List<string>();
            var numbers = new List<string>();
            AddTexts(target, result, numbers);
            if (includeData)
            {
                foreach (var data in DataOf(target))
                    AddTexts(data, result, numbers);
            }
            result.AddRange(numbers);
            return result;
        }

        /// <summary>Which texts come first: titles and names, then the rest, descriptions last.</summary>
        private static int TextPriority(string name)
        {
            if (name == "Title" || name == "Name")
                return 0;
            if (name.EndsWith("Title", StringComparison.Ordinal) || name.EndsWith("Name", StringComparison.Ordinal) || name.StartsWith("Nick", StringComparison.Ordinal))
                return 1;
            if (name == "Description" || name == "Text" || name == "Message")
                return 3;
            return 2;
        }

        /// <summary>The data objects an item or view model wraps (a widget's Data, an achievement's
        /// Achievement, a profile's UserData): its properties of the app's data model types.</summary>
        private static IEnumerable<object> DataOf(object target)
        {
            foreach (var property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0)
                    continue;
                var type = property.PropertyType;
                var isData = property.Name == "Data" || type.Namespace == "EvdaLor.DataModel" || type.Namespace == "EvdaLor.Models";
                if (!isData || type == typeof(string) || typeof(IEnumerable).IsAssignableFrom(type) || type.IsValueType)
                    continue;
                var value = SafeGet(property, target);
                if (value != null && !(value is IEnumerable))
                    yield return value;
            }
        }

        private void AddTexts(object target, List<string> result, List<string> numbers)
        {
            var properties = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .GroupBy(p => p.Name)
                .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First())
                .OrderBy(p => TextPriority(p.Name));
            foreach (var property in properties)
            {
                // The own profile's header (004's MyHeaderCell) shows the level too.
                var number = numberName.IsMatch(property.Name) || target is DataModel.MyUserData && property.Name == "Level";
                if (property.GetIndexParameters().Length > 0 || notText.IsMatch(property.Name) || !textName.IsMatch(property.Name) && !number)
                    continue;
                if ((property.PropertyType == typeof(int) || property.PropertyType == typeof(float)) && number)
                {
                    // Numbers a cell shows: a place, a score, counts.
                    numbers.Add(property.Name + " " + SafeGet(property, target));
                    continue;
                }
                if (property.PropertyType != typeof(string) && property.PropertyType != typeof(FormattedString))
                    continue;
                var value = SafeGet(property, target)?.ToString();
                if (string.IsNullOrWhiteSpace(value))
                    continue;
                value = OneLine(value);
                // Cut where the native view's line limit cuts it (0 = no limit): the item's own
                // MaxLines (a review's, a comment's), the page's for the description in its header.
                if (value.Length > 90 && LineLimit(target, property.Name) != 0)
                    value = value.Substring(0, 89).TrimEnd() + "…";
                if (!result.Contains(value))
                    result.Add(value);
            }
        }

        private int LineLimit(object target, string name)
        {
            if (SafeGet(target.GetType().GetProperty("MaxLines"), target) is int own)
                return own;
            return name == "Description" ? descriptionLines ?? -1 : -1;
        }

        /// <summary>An object with no text of its own (a promotion banner): its kind and what it points to.</summary>
        private string Describe(object item)
        {
            var parts = new List<string>();
            var type = item.GetType();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0)
                    continue;
                var value = SafeGet(property, item);
                if (value == null)
                    continue;
                if (property.PropertyType.IsEnum && property.Name == "Type")
                    parts.Insert(0, value.ToString());
                else if (property.Name == "LocalizedSeriesId" && value is int seriesId && seriesId > 0)
                    parts.Add(SeriesName(seriesId) ?? "series " + seriesId);
                else if (property.Name == "ShelfId" && value is int shelfId && shelfId > 0)
                    parts.Add("shelf " + shelfId);
                else if ((property.Name.EndsWith("Url", StringComparison.Ordinal) || property.Name == "Image") && value is string url && !string.IsNullOrEmpty(url))
                    parts.Add(property.Name.StartsWith("Image", StringComparison.Ordinal) ? FileName(url) : url);
                else if (property.Name == "IsSelected" && value is true)
                    parts.Add("selected");
            }
            if (item is ICollection items)
                parts.Add(items.Count + " items");
            return TypeName(type) + (parts.Count > 0 ? ": " + string.Join(", ", parts) : "");
        }

        private string SeriesName(int seriesId)
        {
            try
            {
                // From the cache where it is there: drawing asks the backend nothing it needn't.
                return host.Container?.Resolve<IContentService>().GetSeries(seriesId, onlyCached: true)?.Name;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Lines

        private Line NewLine()
        {
            var line = new Line { Indent = indent };
            lines.Add(line);
            return line;
        }

        private void Add(string text) => NewLine().Segments.Add(new Segment { Display = text, Match = text });

        private int CountTargets() => lines.Sum(l => l.Segments.Count(s => s.Tap != null || s.Type != null));

        private void AddText(string text, VisualElement element)
        {
            if (string.IsNullOrWhiteSpace(text))
                return;
            text = OneLine(text);
            if (tapContext.Count > 0 && (element == null || element.IsEnabled))
            {
                var tap = tapContext.Peek();
                NewLine().Segments.Add(new Segment { Display = "[" + text + "]", Match = text, Tap = tap });
            }
            else
            {
                Add(text);
            }
        }

        private void AddTappable(string text, Action tap, VisualElement element, string open = "[", string close = "]")
        {
            text = OneLine(text ?? "");
            if (element != null && !element.IsEnabled)
            {
                Add(open + text + close + " (disabled)");
                return;
            }
            NewLine().Segments.Add(new Segment { Display = open + text + close, Match = text, Tap = tap });
        }

        private void AddEntry(string placeholder, string value, bool password, Action<string> set, VisualElement element, Action submit = null)
        {
            var name = string.IsNullOrEmpty(placeholder) ? "entry" : OneLine(placeholder);
            var shown = string.IsNullOrEmpty(value) ? "" : password ? new string('•', value.Length) : OneLine(value);
            var line = NewLine();
            var segment = new Segment { Display = "<" + name + ": " + shown + ">", Match = name, Type = set };
            if (element != null && !element.IsEnabled)
            {
                segment.Type = null;
                segment.Display += " (disabled)";
            }
            if (submit != null)
                segment.Tap = submit;
            line.Segments.Add(segment);
        }

        #endregion

        #region Helpers

        internal static string LabelText(Label label)
        {
            var formatted = label.FormattedText;
            // The spans are joined into one plain string. A span's own tap gesture recognizers
            // cannot be reached here, unlike on Android, where a tap on that span raises them.
            if (formatted != null && formatted.Spans.Count > 0)
                return string.Concat(formatted.Spans.Select(s => s.Text));
            return label.Text;
        }

        private static Action TapActionOf(Element element)
        {
            if (element is VisualElement visual && !visual.IsEnabled)
                return null;
            if (element is View view)
            {
                var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                if (taps.Count > 0)
                {
                    var single = taps.Where(t => t.NumberOfTapsRequired <= 1).ToList();
                    var chosen = single.Count > 0 ? single : taps;
                    // One tap here raises every chosen recognizer at once, through SendTapped. A
                    // recognizer that needs two or more taps fires on a single one when no
                    // single-tap recognizer exists. On Android, each recognizer waits for its own
                    // NumberOfTapsRequired.
                    return () =>
                    {
                        foreach (var tap in chosen)
                            tap.SendTapped(view);
                    };
                }
            }

            var commandProperty = element.GetType().GetProperty("Command", BindingFlags.Public | BindingFlags.Instance);
            if (commandProperty != null && typeof(ICommand).IsAssignableFrom(commandProperty.PropertyType) && SafeGet(commandProperty, element) is ICommand command)
            {
                var parameterProperty = element.GetType().GetProperty("CommandParameter", BindingFlags.Public | BindingFlags.Instance);
                return () =>
                {
                    var parameter = SafeGet(parameterProperty, element);
                    if (command.CanExecute(parameter))
                        command.Execute(parameter);
                };
            }
            return null;
        }

        /// <summary>A tappable view without text: named after its image (an icon button), else its type.</summary>
        private static string FallbackName(Element element)
        {
            foreach (var image in Descendants(element).OfType<FormsImage>())
            {
                if (image.IsVisible && ImageName(image.Source) is string name)
                    return name;
            }
            foreach (var image in Descendants(element).OfType<FormsImage>())
            {
                if (ImageName(image.Source) is string name)
                    return name;
            }
            return TypeName(element.GetType());
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in element.LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                yield return child;
                foreach (var grandchild in Descendants(child))
                    yield return grandchild;
            }
        }

        private static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file when !string.IsNullOrEmpty(file.File):
                    return FileName(file.File);
                case UriImageSource uri when uri.Uri != null:
                    return FileName(uri.Uri.ToString());
                default:
                    return null;
            }
        }

        private static string FileName(string path)
        {
            var name = path.Split('?')[0].TrimEnd('/');
            name = name.Substring(name.LastIndexOf('/') + 1);
            var dot = name.LastIndexOf('.');
            return dot > 0 ? name.Substring(0, dot) : name;
        }

        private static string OneLine(string text) => Regex.Replace(text.Trim(), @"\s*\n\s*", " / ");

        internal static string TypeName(Type type)
        {
            var name = type.Name;
            var tick = name.IndexOf('`');
            return tick > 0 ? name.Substring(0, tick) : name;
        }

        private static object SafeGet(PropertyInfo property, object target)
        {
            if (property == null || target == null || !property.CanRead)
                return null;
            try
            {
                return property.GetValue(target);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
