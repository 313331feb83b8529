/*
 * Presents single widgets as a flat, indexable list of group headers, each followed by its widgets
 * while the group is expanded. The constructor splits main-story widgets by release year, or into
 * one headerless group when there are fewer than the configured minimum, and puts additional
 * stories into a tie-in group. An optional expander then opens start groups without notifying.
 * Expanding or collapsing a group changes its state first and only then tells the listener the
 * flat index range of its widgets, so a listener that reads Count and the indexer sees the new
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Mvvm;
using Const = EvdaLor.Const;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
    internal class SinglesTree : ICollabseableList
    {
        public interface IGroupCollapseExpandListener
        {
            void OnCollapsed(int startIndex, int count);
            void OnExpanded(int startIndex, int count);
        }

        public interface IGroupExpander
        {
            void ExpandStartGroups(List<SinglesGroup> groups);
        }

        public class LibraryGroupExpander:IGroupExpander
        {
            public void ExpandStartGroups(List<SinglesGroup> groups)
            {
                // Expands the group with the highest Year among groups that contain at least one
                // purchased single. Expand(true) changes state without calling the listener, and
                // nothing is expanded when no such group exists.
                var purchasedGroups = groups?.Where(g => g.Wigets.Any(s => s.Data.PurchasedSingle != null))
                    .ToList();
                if (purchasedGroups?.Count > 0)
                {
                    var maxYear = purchasedGroups.Max(g => g.Year);
                    purchasedGroups.First(g => g.Year == maxYear).Expand(true);
                }
            }
        }

        public class ShopGroupExpander:IGroupExpander
        {
            public void ExpandStartGroups(List<SinglesGroup> groups)
            {
                // Opens the first group, which holds the highest key because BuildGroups orders
                // groups by key descending.
                if ((groups?.Count ?? 0) > 0)
                    groups[0].Expand(true);
            }
        }

        public class SinglesGroup : ObservableObject, ICollapsableListGroup
        {
            /// <summary>
            /// These keys are for the special groups: with groups ordered by key descending, the
            /// headerless group comes first and tie-ins come last.
            /// </summary>
            public const int TieInYear = 1;
            public const int NoHeaderGroupYear = 2500;

            public readonly int Year;
            public readonly int Id;

            private readonly SinglesTree tree;
            internal readonly List<SingleWidget> Wigets;


            public static SinglesGroup CreateMainStoryGroup(List<SingleWidget> widgets, int year, SinglesTree tree)
            {
                var res = new SinglesGroup(widgets, year, tree);
                res.Title = string.Format(AppResources.EpisodesFormat, year);
                res.SubTitle = res.GetSubTitle(widgets);
                // The headerless group shows no header.
                res.ShowHeader = year != NoHeaderGroupYear;
                return res;
            }

            public static SinglesGroup CreateAdditionalStoryGroup(List<SingleWidget> widgets, SinglesTree tree)
            {
                var res = new SinglesGroup(widgets, TieInYear, tree);
                res.Title = string.Format(AppResources.SeriesTieInsTitle);
                res.ShowHeader = true;
                return res;
            }

            /// <summary>
            /// Groups start collapsed, so their widgets stay out of the flat list until expanded.
            /// </summary>
            private bool isCollapsed = true;

            private SinglesGroup(List<SingleWidget> widgets, int year, SinglesTree tree)
            {
                this.tree = tree;
                Wigets = widgets;
                Year = year;
                // Id combines the year and the widget count: year 2019 with 4 widgets gives 2019 +
                // 12000 = 14019.
                Id = year + 3000 * widgets.Count;

                CollapseCommand = new SyncCommand(() =>
                {
                    if (IsCollapsed)
                        Expand();
                    else
                        Collapse();
                });
            }

            public bool ShowHeader { get; private set; }
            public string Title { get; private set; }
            public string SubTitle { get; private set; }

            public object HeaderData
            {
                get { return this; }
            }

            public bool ShowAccordionHeader
            {
                get { return ShowHeader; }
            }

            public int Count
            {
                // A collapsed group adds no widget rows to the tree's Count, though the indexer
                // below still reads from the full list.
                get { return IsCollapsed ? 0 : Wigets.Count; }
            }

            public object this[int index]
            {
                get { return Wigets[index]; }
            }

            public bool IsCollapsed
            {
                get
                {
                    return isCollapsed;
                }
                private set
                {
                    // Assigning the same value does nothing, which avoids repeated notifications;
                    // otherwise PropertyChanged fires before CollapsedChanged.
                    if (isCollapsed == value)
                        return;

                    isCollapsed = value;
                    OnPropertyChanged(nameof(IsCollapsed));
                    CollapsedChanged?.Invoke(this, isCollapsed);
                }
            }

            public event EventHandler<bool> CollapsedChanged;

            public ICommand CollapseCommand { get; private set; }

            /// <summary>
            /// State changes before the listener call because the listener rebuilds from the tree.
            /// The start index is the header's flat position plus one, and the count is the group's
            /// full widget count.
            /// </summary>
            public void Expand(bool skipNotification = false)
            {
                IsCollapsed = false;
                if (!skipNotification)
                    tree.listener.OnExpanded(tree.GetMyIndex(this) + 1, Wigets.Count);
            }

            public void Collapse(bool skipNotification = false)
            {
                IsCollapsed = true;
                if (!skipNotification)
                    tree.listener.OnCollapsed(tree.GetMyIndex(this) + 1, Wigets.Count);
            }

            /// <summary>
            /// Takes the lowest and highest Number over widgets that are not IsFoliant and whose
            /// Number is not int.MinValue. Example: numbers 3, 7 and 5 give the range 3 to 7; one
            /// distinct number uses NumberFormat, and none gives an empty string.
            /// </summary>
            private string GetSubTitle(List<SingleWidget> wigets)
            {
                var from = int.MaxValue;
                var to = int.MinValue;
                foreach (var widget in wigets)
                {
                    if (widget.Data.IsFoliant)
                        continue;

                    if (widget.Number == int.MinValue)
                        continue;

                    from = Math.Min(widget.Number, from);
                    to = Math.Max(widget.Number, to);
                }

                if (to == int.MinValue)
                    return string.Empty;

                if (to == from)
                    return string.Format(AppResources.NumberFormat, to);

                return string.Format(AppResources.NumberRangeFormat, from, to);
            }
        }

        private readonly IGroupCollapseExpandListener listener;
        private readonly bool ignoreFirstHeaderGroup;
        private readonly List<SinglesGroup> groups;

        public static SinglesTree Create(IList<SingleWidget> wigets, IGroupCollapseExpandListener listener, IGroupExpander expander)
        {
            return new SinglesTree(wigets, listener, expander);
        }

        private SinglesTree(IList<SingleWidget> wigets, IGroupCollapseExpandListener listener, IGroupExpander expander)
        {
            this.listener = listener;
            // With fewer main-story widgets than the configured minimum, they all go into one
            // group whose header is hidden from the flat list.
            ignoreFirstHeaderGroup = wigets.Count(wiget => wiget.EpisodeType == EpisodeType.MainStory) <
                                     Const.Config.MinSinglesCountToGroupping;
            groups = BuildGroups(wigets);
            expander?.ExpandStartGroups(groups);
        }


        public int Count
        {
            get
            {
                // Counts one slot per header plus the widgets of expanded groups, minus the hidden
                // first header. Example: an expanded group of 3 and a collapsed group of 5 give 2
                // + 3 = 5.
                var res = groups.Count + groups.Sum(g => g.Count);
                if (ignoreFirstHeaderGroup)
                    res -= 1;

                return res;
            }
        }

        public object this[int index]
        {
            get
            {
                // Shifting by one skips the hidden first header, so index 0 lands on that group's
                // first widget.
                if (ignoreFirstHeaderGroup)
                    index++;

                // Each group takes one header slot plus its visible widgets. Example: with the
                // first group expanded and holding 3 widgets, index 2 becomes 1 after its header
                // and returns that group's second widget. An index past all groups throws.
                foreach (var group in groups)
                {
                    if (index == 0)
                        return group;

                    index--;
                    if (index >= group.Count)
                        index -= group.Count;
                    else
                        return group.Wigets[index];
                }

                throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Walks the list the same way as the indexer, but gives -1 for a header and otherwise the
        /// widget's position inside its group.
        /// </summary>
        public int GetItemInGroupIndex(int inListIndex)
        {
            if (ignoreFirstHeaderGroup)
                inListIndex++;

            foreach (var group in groups)
            {
                if (inListIndex == 0)
                    return -1;

                inListIndex--;
                if (inListIndex >= group.Count)
                    inListIndex -= group.Count;
                else
                    return inListIndex;
            }

            throw new IndexOutOfRangeException();
        }

        private List<SinglesGroup> BuildGroups(IList<SingleWidget> widgets)
        {
            // Widgets that are neither main nor additional stories end up in no group.
            var singles = widgets.Where(w => w.EpisodeType == EpisodeType.MainStory).ToList();
            var groupService = widgets.Where(w => w.EpisodeType == EpisodeType.AdditionalStory).ToList();
            var dct = new Dictionary<int, List<SingleWidget>>();
            var groups = new List<SinglesGroup>();
            if (ignoreFirstHeaderGroup)
                dct.Add(SinglesGroup.NoHeaderGroupYear, singles);
            else
            {
                foreach (var widget in singles)
                {
                    List<SingleWidget> list;
                    if (!dct.TryGetValue(widget.Data.ReleaseDate.Year, out list))
                    {
                        list = new List<SingleWidget>();
                        dct.Add(widget.Data.ReleaseDate.Year, list);
                    }

                    list.Add(widget);
                }
            }

            if (groupService.Count > 0)
                dct.Add(SinglesGroup.TieInYear, groupService);

            // Keys sort descending, so the headerless group (2500) comes first, then the newest
            // years, then the tie-in group (1). Widgets inside each group are ordered newest
            // first.
            foreach (var year in dct.Keys.OrderByDescending(y => y))
            {
                var wigets = dct[year].OrderByDescending(w => w.Data.ReleaseDate).ToList();
                var group = year == SinglesGroup.TieInYear
                    ? SinglesGroup.CreateAdditionalStoryGroup(wigets, this)
                    : SinglesGroup.CreateMainStoryGroup(wigets, year, this);

                groups.Add(group);
            }

            return groups;
        }


        private int GetMyIndex(SinglesGroup group)
        {
            // When the first header is hidden this returns -1, so listeners receive start index 0.
            if (ignoreFirstHeaderGroup)
                return -1;

            // A group's header comes after every earlier group's header and visible widgets, so
            // each earlier group adds Count + 1.
            var index = 0;
            foreach (var wiget in groups)
            {
                if (wiget == group)
                    return index;

                index += wiget.Count + 1;
            }

            // Reached only when the group does not belong to this tree.
            throw new InvalidOperationException();
        }
    }
}
