/*
 * Presents series groups as one flat, index-addressable list for a collapsible list view. Each
 * group contributes a header row when it has one, then its widgets unless it is collapsed. Indexes
 * are resolved by walking the groups in order and subtracting each group's Count, so positions
 * shift whenever a group collapses or expands. Each Group receives GetFirstIndexInGroup as a
 * delegate, so it can find its current start position when it reports a change to the listener. An
 * optional initializer sets the starting collapse states once all groups exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvdaLor.DataModel;
using EvdaLor.Mvvm;
using EvdaLor.ViewModels.Main;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.ViewModels.Widgets.CollectionAdapters
{
    internal class SeriesGroupList : ICollabseableList
    {
        private readonly List<ICollapsableListGroup> groups;

        public SeriesGroupList(IEnumerable<SeriesGroupViewModel> sourceGroups, IGroupCollapseExpandListener listener, IColapsableListCollapseStateInitializer stateInitializer = null)
        {
            this.groups = new List<ICollapsableListGroup>();
            foreach (var sourceGroup in sourceGroups)
            {
                this.groups.Add(new Group(sourceGroup, listener, this.GetFirstIndexInGroup));
            }
            if (stateInitializer != null)
            {
                stateInitializer.InitCollapseState(this.groups);
            }
        }

        /// <summary>
        /// Recomputed on each call, because collapsing and expanding change the group counts.
        /// </summary>
        public int Count => this.groups.Sum(g => g.Count);

        public object this[int index]
        {
            get
            {
                // Example: with group counts 3 and 5, index 4 skips the first group (4 - 3 = 1)
                // and returns row 1 of the second group.
                foreach (var group in this.groups)
                {
                    if (index >= group.Count)
                    {
                        index -= group.Count;
                    }
                    else
                    {
                        return group[index];
                    }
                }
                // Reached when the index is Count or greater.
                throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps a flat list index to a position among the group's widgets by removing the header
        /// rows. A header row therefore maps to -1.
        /// </summary>
        public int GetItemInGroupIndex(int inListIndex)
        {
            foreach (var group in this.groups)
            {
                if (inListIndex >= group.Count)
                {
                    inListIndex -= group.Count;
                }
                else
                {
                    return inListIndex - ((Group) group).RowsToHeader;
                }
            }
            throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Sums the Counts of the groups before the given one, matched by reference, so the result
        /// reflects their current collapse states. Throws if the group is not in this list.
        /// </summary>
        private int GetFirstIndexInGroup(ICollapsableListGroup group)
        {
            var group1 = group;
            var firstIndex = 0;
            foreach (var g in this.groups)
            {
                if (g == group1)
                {
                    return firstIndex;
                }
                firstIndex += g.Count;
            }
            throw new InvalidOperationException();
        }

        public class ShopGroupInitializer : IColapsableListCollapseStateInitializer
        {
            public void InitCollapseState(List<ICollapsableListGroup> groups)
            {
                if (groups == null)
                {
                    return;
                }
                // Every group ends up expanded, with or without an accordion header.
                // skipNotification keeps the listener from being called during setup.
                for (int i = 0; i < groups.Count; ++i)
                {
                    if (i == 0 || !groups[i].ShowAccordionHeader)
                    {
                        groups[i].Expand(skipNotification: true);
                    }
                    else
                    {
                        groups[i].Expand(skipNotification: true);
                    }
                }
            }
        }

        public class LibraryGroupInitializer : IColapsableListCollapseStateInitializer
        {
            public void InitCollapseState(List<ICollapsableListGroup> groups)
            {
                if (groups == null)
                {
                    return;
                }
                // Groups that hold any purchased single start expanded. Other groups with an
                // accordion header start collapsed, and the rest start expanded.
                for (int i = 0; i < groups.Count; ++i)
                {
                    // The concrete Group is needed to read Singles, so any other
                    // ICollapsableListGroup is rejected.
                    var group = groups[i] as Group;
                    if (group == null)
                    {
                        throw new InvalidOperationException("group must be subtype of SeriesGroupList.Group");
                    }
                    if (group.Singles.Any(s=>s.PurchasedSingle!= null))
                    {
                        group.Expand(skipNotification: true);
                    }
                    else if (group.ShowAccordionHeader)
                    {
                        group.Collapse(skipNotification: true);
                    }
                    else
                    {
                        group.Expand(skipNotification: true);
                    }
                }
            }
        }

        /// <summary>
        /// One series group in the flat list: the header row, when there is one, is represented by
        /// the Group itself, and the series widgets follow it.
        /// </summary>
        public class Group : ObservableObject, ICollapsableListGroup
        {
            private readonly SeriesGroupViewModel group;
            private readonly IGroupCollapseExpandListener listener;
            private readonly Func<ICollapsableListGroup, int> getFirstIndex;
            private bool isCollapsed = false;
            private readonly int headerRowsesCount = 0;
            public readonly int Id;

            internal List<Single> Singles => this.group.Model.Singles;
            public object HeaderData { get; }
            public bool ShowAccordionHeader { get; }

            public Group(SeriesGroupViewModel group, IGroupCollapseExpandListener listener, Func<ICollapsableListGroup, int> getFirstIndex)
            {
                this.group = group;
                this.listener = listener;
                this.getFirstIndex = getFirstIndex;
                this.ShowAccordionHeader = group.Model.HasAccordionHeader;
                // A header row exists when the group shows an accordion header or has at least one
                // bundle.
                if (this.ShowAccordionHeader || group.Model.Bundles.Count > 0)
                {
                    this.headerRowsesCount = 1;
                }
				else
                {
                    this.headerRowsesCount = 0;
                }
                this.HeaderData = group;
                // Toggles the state; Expand and Collapse also notify the listener.
                this.CollapseCommand = new SyncCommand(() =>
                {
                    if (this.IsCollapsed)
                    {
                        this.Expand();
                    }
                    else
                    {
                        this.Collapse();
                    }
                });
            }

            /// <summary>
            /// Example: with a header and four widgets, Count is 5 when expanded and 1 when
            /// collapsed. Without a header, a collapsed group contributes no rows.
            /// </summary>
            public int Count => this.headerRowsesCount + (this.IsCollapsed ? 0 : this.group.Widgets.Count);

            public object this[int index]
            {
                get
                {
                    // Header rows return the Group itself, which exposes HeaderData and
                    // CollapseCommand to the view.
                    if (index < this.headerRowsesCount)
                    {
                        return this;
                    }
                    return this.group.Widgets[index - this.headerRowsesCount];
                }
            }

            public int RowsToHeader => this.headerRowsesCount;

            public bool IsCollapsed
            {
                get { return this.isCollapsed; }
                private set
                {
                    // Setting the current value again raises neither PropertyChanged nor
                    // CollapsedChanged.
                    if (this.isCollapsed == value)
                    {
                        return;
                    }
                    this.isCollapsed = value;
                    this.OnPropertyChanged(nameof(this.IsCollapsed));
                    this.CollapsedChanged?.Invoke(this, this.isCollapsed);
                }
            }

            public event EventHandler<bool> CollapsedChanged;

            public System.Windows.Input.ICommand CollapseCommand { get;  }

            public void Expand(bool skipNotification = false)
            {
                // The state changes before the listener runs, so the listener sees the new Count.
                // The start index depends only on the groups before this one. The header index is
                // passed as -1 when the group has no header row.
                this.IsCollapsed = false;
                if (!skipNotification)
                {
                    var realGroupStartIndex = this.getFirstIndex(this);
                    this.listener.OnExpanded(realGroupStartIndex + this.headerRowsesCount, this.group.Widgets.Count - this.headerRowsesCount,
                        this.headerRowsesCount > 0 ? realGroupStartIndex : -1);
                }
            }

            public void Collapse(bool skipNotification = false)
            {
                // Mirrors Expand: the state is set first, then the listener gets the same index
                // arguments.
                this.IsCollapsed = true;
                if (!skipNotification)
                {
                    var realGroupStartIndex = this.getFirstIndex(this);
                    this.listener.OnCollapsed(realGroupStartIndex + this.headerRowsesCount, this.group.Widgets.Count - this.headerRowsesCount,
                        this.headerRowsesCount > 0 ? realGroupStartIndex : -1);
                }
            }
        }
    }
}
